/* Stand-in for the Windows hid.dll functions that ObdaNor calls (Win32Api.cs), for running it
 * under Mono on Linux. They describe the stand-in camera module (module.c): the HID interface
 * class GUID, its capabilities (65-byte input and output reports), and HidD_FlushQueue empties
 * the input queue of one of its handles. */
#include "module.h"
#include <string.h>

#define HIDP_STATUS_SUCCESS 0x00110000
#define HIDP_STATUS_INVALID_PREPARSED_DATA 0xC0110001

struct caps {
    uint16_t usage, usage_page, input_report_length, output_report_length, feature_report_length;
    uint16_t reserved[17];
    uint16_t counts[10];
};

/* What HidD_GetPreparsedData hands out and HidP_GetCaps recognises. */
static char preparsed_data;

void HidD_GetHidGuid(unsigned char *guid)
{
    memcpy(guid, sp3module_hid_guid, 16);
}

int HidD_GetPreparsedData(intptr_t handle, intptr_t *preparsed)
{
    if (!sp3module_is_open(handle)) return 0;
    *preparsed = (intptr_t)&preparsed_data;
    return 1;
}

int HidD_FreePreparsedData(intptr_t preparsed)
{
    return preparsed == (intptr_t)&preparsed_data;
}

int HidP_GetCaps(intptr_t preparsed, struct caps *caps)
{
    if (preparsed != (intptr_t)&preparsed_data) return (int)HIDP_STATUS_INVALID_PREPARSED_DATA;
    memset(caps, 0, sizeof *caps);
    caps->input_report_length = SP3MODULE_REPORT;
    caps->output_report_length = SP3MODULE_REPORT;
    return HIDP_STATUS_SUCCESS;
}

int HidD_FlushQueue(intptr_t handle)
{
    return sp3module_flush(handle);
}

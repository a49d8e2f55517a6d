/* Stand-in for the Windows setupapi.dll functions that ObdaNor calls (Win32Api.cs) to find the
 * camera module, for running it under Mono on Linux. A device information set for the HID
 * interface class holds the stand-in module (module.c) if it was plugged in when the set was
 * made; its one interface's detail is the device path as a byte string after the 4-byte cbSize,
 * as the program reads it with Marshal.PtrToStringAuto (UTF-8 under Mono). */
#include "module.h"
#include <stdlib.h>
#include <string.h>

struct interface_data {
    uint32_t size;
    unsigned char interface_class[16];
    uint32_t flags;
    uintptr_t reserved;
};

struct device_set {
    int module;     /* the module is in the set */
};

intptr_t SetupDiGetClassDevs(const unsigned char *class_guid, intptr_t enumerator, intptr_t parent,
                             int flags)
{
    struct device_set *set = malloc(sizeof *set);
    if (!set) return -1;
    set->module = class_guid && !memcmp(class_guid, sp3module_hid_guid, 16) && sp3module_plugged();
    return (intptr_t)set;
}

int SetupDiEnumDeviceInterfaces(intptr_t set, intptr_t device_info, const unsigned char *class_guid,
                                int index, struct interface_data *data)
{
    if (!set || set == -1 || !((struct device_set *)set)->module || index != 0
        || !class_guid || memcmp(class_guid, sp3module_hid_guid, 16))
        return 0;
    memcpy(data->interface_class, sp3module_hid_guid, 16);
    data->flags = 1;    /* SPINT_ACTIVE */
    data->reserved = 0;
    return 1;
}

int SetupDiGetDeviceInterfaceDetail(intptr_t set, struct interface_data *data, unsigned char *detail,
                                    int size, int *required, intptr_t device_info)
{
    int need = 4 + (int)strlen(sp3module_path) + 1;
    if (required) *required = need;
    if (!detail || size < need) return 0;
    memcpy(detail + 4, sp3module_path, strlen(sp3module_path) + 1);
    return 1;
}

int SetupDiDestroyDeviceInfoList(intptr_t set)
{
    if (!set || set == -1) return 0;
    free((struct device_set *)set);
    return 1;
}

/* The stand-in camera module (module.c, built as libsp3module.so), shared by the stand-ins for
 * hid.dll, setupapi.dll and kernel32.dll's file functions, so that all of them see one module in
 * the process. */
#ifndef SP3_MODULE_H
#define SP3_MODULE_H
#include <stdint.h>

#define SP3MODULE_REPORT 65

/* The device path of its one HID interface. */
extern const char sp3module_path[];
/* The HID interface class GUID, as Windows lays out a GUID in memory. */
extern const unsigned char sp3module_hid_guid[16];

/* 1 unless the module's folder holds a file named "unplugged". */
int sp3module_plugged(void);
/* A new handle with its own input queue, or -1 for any other path or while unplugged. */
intptr_t sp3module_open(const char *path);
int sp3module_close(intptr_t handle);
int sp3module_is_open(intptr_t handle);
/* Waits for the handle's next input report; 0 for an unknown handle or once it is closed. */
int sp3module_read(intptr_t handle, unsigned char *buffer, unsigned size, int *read);
/* Hands one output report to the module; 0 for an unknown handle. */
int sp3module_write(intptr_t handle, const unsigned char *buffer, unsigned size);
/* Empties the handle's input queue. */
int sp3module_flush(intptr_t handle);
#endif

/*
 * Stand-in for advapi32.dll's registry reads, where there is no Windows registry. Built as
 * "advapi32.dll" beside CCDash so that Mono loads it for DllImport("advapi32.dll"). It exports only
 * the entry points the dashboard reaches: reading HKLM\Software\Microsoft\Cryptography MachineGuid
 * (the machine's id, StartServiceCommand). The machine's id here is the OS's own
 * (/etc/machine-id, else /var/lib/dbus/machine-id), written in the GUID form Windows keeps.
 * Strings are UTF-16 (the W names, as advapi32.dll exports them).
 */
#include <stdint.h>
#include <stdio.h>
#include <ctype.h>

typedef uint16_t WCHAR;

#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_MORE_DATA 234
#define REG_SZ 1
#define HKEY_LOCAL_MACHINE ((uintptr_t)0x80000002)
#define CRYPTOGRAPHY_KEY ((uintptr_t)0x43525950)

/* Case-insensitive compare of a UTF-16 string with an ASCII one, as registry names compare. */
static int names_equal(const WCHAR *name, const char *ascii)
{
    if (name == NULL)
        return 0;
    for (; *name && *ascii; name++, ascii++)
        if (*name > 127 || tolower(*name) != tolower((unsigned char)*ascii))
            return 0;
    return *name == 0 && *ascii == 0;
}

static int read_machine_id(char id[33])
{
    const char *files[] = { "/etc/machine-id", "/var/lib/dbus/machine-id" };
    for (int f = 0; f < 2; f++) {
        FILE *file = fopen(files[f], "r");
        if (file == NULL)
            continue;
        int n = fscanf(file, "%32[0-9a-fA-F]", id);
        fclose(file);
        if (n == 1 && id[31] != 0)
            return 1;
    }
    return 0;
}

int32_t RegOpenKeyExW(uintptr_t hKey, const WCHAR *subKey, uint32_t options, int32_t sam, uintptr_t *result)
{
    if (hKey == HKEY_LOCAL_MACHINE && names_equal(subKey, "Software\\Microsoft\\Cryptography")) {
        *result = CRYPTOGRAPHY_KEY;
        return ERROR_SUCCESS;
    }
    return ERROR_FILE_NOT_FOUND;
}

int32_t RegQueryValueExW(uintptr_t hKey, const WCHAR *valueName, int32_t *reserved, uint32_t *type, WCHAR *data, int32_t *cbData)
{
    char id[33] = { 0 };
    if (hKey != CRYPTOGRAPHY_KEY || !names_equal(valueName, "MachineGuid") || !read_machine_id(id))
        return ERROR_FILE_NOT_FOUND;

    /* 8-4-4-4-12 hex digits and the terminating null: 37 UTF-16 units. */
    const int32_t size = 37 * sizeof(WCHAR);
    if (type != NULL)
        *type = REG_SZ;
    if (data == NULL || *cbData < size) {
        *cbData = size;
        return data == NULL ? ERROR_SUCCESS : ERROR_MORE_DATA;
    }
    int out = 0;
    for (int i = 0; i < 32; i++) {
        if (i == 8 || i == 12 || i == 16 || i == 20)
            data[out++] = '-';
        data[out++] = (WCHAR)tolower((unsigned char)id[i]);
    }
    data[out] = 0;
    *cbData = size;
    return ERROR_SUCCESS;
}

int32_t RegCloseKey(uintptr_t hKey)
{
    return ERROR_SUCCESS;
}

/* Stand-in for shell32.dll (Windows) under Mono: SHGetFolderPath, as SHGetFolderPathWrapper
 * declares it (no CharSet, so Mono passes the StringBuilder as a UTF-8 char buffer of
 * MAX_PATH). CSIDL_COMMON_DOCUMENTS is answered with the documents folder of this machine's
 * user, $HOME/Documents. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define MAX_PATH 260
#define CSIDL_COMMON_DOCUMENTS 0x2e
#define CSIDL_FLAG_MASK 0xff00
#define S_OK 0
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)

int32_t SHGetFolderPath(void *owner, int32_t folder, void *token, uint32_t flags, char *path)
{
	const char *home = getenv("HOME");
	int n;
	(void)owner; (void)token; (void)flags;
	if (!path)
		return E_INVALIDARG;
	path[0] = '\0';
	if ((folder & ~CSIDL_FLAG_MASK) != CSIDL_COMMON_DOCUMENTS)
		return E_INVALIDARG;
	if (!home || !*home)
		return E_FAIL;
	n = snprintf(path, MAX_PATH, "%s/Documents", home);
	if (n < 0 || n >= MAX_PATH) {
		path[0] = '\0';
		return E_FAIL;
	}
	return S_OK;
}

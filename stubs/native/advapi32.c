/* Stand-in for advapi32.dll (Windows) under Mono: the LSA private-data calls that
 * TrialExpirationManager makes (LsaOpenPolicy, LsaRetrievePrivateData, LsaStorePrivateData,
 * LsaFreeMemory, LsaClose). Each private-data key is kept as one file of this machine,
 * ~/.local/share/lsa-private-data/<key name>, holding the data bytes as stored. The home
 * folder is the user's account entry (HOME only without one), so no variable moves the data. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pwd.h>
#include <sys/stat.h>
#include <unistd.h>

#define STATUS_SUCCESS 0x00000000u
#define STATUS_INVALID_PARAMETER 0xc000000du
#define STATUS_NO_MEMORY 0xc0000017u
#define STATUS_OBJECT_NAME_NOT_FOUND 0xc0000034u
#define STATUS_ACCESS_DENIED 0xc0000022u

typedef struct {
	uint16_t Length; /* bytes, without a terminator */
	uint16_t MaximumLength;
	uint16_t *Buffer; /* UTF-16 */
} LSA_UNICODE_STRING;

typedef struct { uint32_t access; } POLICY;

/* Builds the file path of a key: ASCII letters, digits and "{}-$_." kept, any other
 * UTF-16 unit written as _XXXX. Creates the folder when create is set. */
static int key_path(const LSA_UNICODE_STRING *key, char *path, size_t size, int create)
{
	struct passwd *account = getpwuid(getuid());
	const char *home = account && account->pw_dir && *account->pw_dir ? account->pw_dir : getenv("HOME");
	size_t n;
	int i;
	if (!key || !key->Buffer || !key->Length || !home || !*home)
		return 0;
	n = (size_t)snprintf(path, size, "%s/.local/share/lsa-private-data", home);
	if (create) {
		char parent[4096];
		snprintf(parent, sizeof parent, "%s/.local", home);
		mkdir(parent, 0700);
		snprintf(parent, sizeof parent, "%s/.local/share", home);
		mkdir(parent, 0700);
		if (mkdir(path, 0700) != 0 && errno != EEXIST)
			return 0;
	}
	if (n + 2 >= size)
		return 0;
	path[n++] = '/';
	for (i = 0; i < key->Length / 2; i++) {
		uint16_t c = key->Buffer[i];
		if (n + 6 >= size)
			return 0;
		if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || (c && strchr("{}-$_.", c)))
			path[n++] = (char)c;
		else
			n += (size_t)sprintf(path + n, "_%04X", c);
	}
	path[n] = '\0';
	return 1;
}

uint32_t LsaOpenPolicy(void *systemName, void *objectAttributes, uint32_t desiredAccess, void **policyHandle)
{
	POLICY *policy;
	(void)objectAttributes;
	if (systemName) /* only the local machine is served */
		return STATUS_INVALID_PARAMETER;
	if (!policyHandle)
		return STATUS_INVALID_PARAMETER;
	if (!(policy = malloc(sizeof *policy)))
		return STATUS_NO_MEMORY;
	policy->access = desiredAccess;
	*policyHandle = policy;
	return STATUS_SUCCESS;
}

uint32_t LsaClose(void *handle)
{
	free(handle);
	return STATUS_SUCCESS;
}

uint32_t LsaFreeMemory(void *buffer)
{
	free(buffer);
	return STATUS_SUCCESS;
}

/* The result is one block: the LSA_UNICODE_STRING followed by its data, freed by LsaFreeMemory. */
uint32_t LsaRetrievePrivateData(void *policy, const LSA_UNICODE_STRING *keyName, LSA_UNICODE_STRING **privateData)
{
	char path[4096];
	FILE *f;
	long size;
	LSA_UNICODE_STRING *result;
	if (!policy || !privateData || !key_path(keyName, path, sizeof path, 0))
		return STATUS_INVALID_PARAMETER;
	*privateData = NULL;
	if (!(f = fopen(path, "rb")))
		return errno == ENOENT ? STATUS_OBJECT_NAME_NOT_FOUND : STATUS_ACCESS_DENIED;
	if (fseek(f, 0, SEEK_END) != 0 || (size = ftell(f)) < 0 || size > 0xfffe || fseek(f, 0, SEEK_SET) != 0) {
		fclose(f);
		return STATUS_ACCESS_DENIED;
	}
	if (!(result = calloc(1, sizeof *result + (size_t)size + 2))) {
		fclose(f);
		return STATUS_NO_MEMORY;
	}
	result->Buffer = (uint16_t *)(result + 1);
	if (fread(result->Buffer, 1, (size_t)size, f) != (size_t)size) {
		fclose(f);
		free(result);
		return STATUS_ACCESS_DENIED;
	}
	fclose(f);
	result->Length = (uint16_t)size;
	result->MaximumLength = (uint16_t)size;
	*privateData = result;
	return STATUS_SUCCESS;
}

/* A null privateData deletes the key. */
uint32_t LsaStorePrivateData(void *policy, const LSA_UNICODE_STRING *keyName, const LSA_UNICODE_STRING *privateData)
{
	char path[4096];
	FILE *f;
	int ok;
	if (!policy || !key_path(keyName, path, sizeof path, 1))
		return STATUS_INVALID_PARAMETER;
	if (!privateData)
		return remove(path) == 0 || errno == ENOENT ? STATUS_SUCCESS : STATUS_ACCESS_DENIED;
	if (privateData->Length && !privateData->Buffer)
		return STATUS_INVALID_PARAMETER;
	if (!(f = fopen(path, "wb")))
		return STATUS_ACCESS_DENIED;
	ok = fwrite(privateData->Buffer, 1, privateData->Length, f) == privateData->Length;
	ok = fclose(f) == 0 && ok;
	return ok ? STATUS_SUCCESS : STATUS_ACCESS_DENIED;
}

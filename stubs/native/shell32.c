/*
 * Stand-in for the Windows shell32 function FindExecutable, for Mono on Linux.
 * The programs it would find (Word, MC-B2) are not on these machines, so no file has an
 * associated program: the result buffer is emptied and the answer is SE_ERR_NOASSOC (31).
 */
#include <stdint.h>

#define SE_ERR_NOASSOC 31

int32_t FindExecutable(const char *lpFile, const char *lpDirectory, char *lpResult)
{
	if (lpResult)
		lpResult[0] = 0;
	return SE_ERR_NOASSOC;
}

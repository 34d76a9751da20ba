/*
 * Stand-in for the Windows user32 functions that the programs call, for Mono on Linux.
 * GetDC/ReleaseDC hand out the one screen DC that the gdi32 stand-in's EnumFontFamiliesEx takes.
 * The windows belong to Mono's own window driver, which has no Win32 system menu and no
 * Win32 window state to set: GetSystemMenu finds no menu, RemoveMenu, ShowWindow and
 * SetForegroundWindow change nothing and answer so.
 */
#include <stdint.h>

static char screen_dc;

void *GetDC(void *hWnd)
{
	return &screen_dc;
}

void *ReleaseDC(void *hWnd, void *hDC)
{
	return (void *)(intptr_t)(hDC == &screen_dc);
}

void *GetSystemMenu(void *hWnd, uint32_t bRevert)
{
	return 0;
}

uint32_t RemoveMenu(void *hMenu, uint32_t uPosition, uint32_t uFlags)
{
	return 0;
}

int32_t ShowWindow(void *hWnd, int32_t nCmdShow)
{
	return 0;
}

int32_t SetForegroundWindow(void *hWnd)
{
	return 0;
}

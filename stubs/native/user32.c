/* Stand-in for user32.dll (Windows) under Mono: GetDC and ReleaseDC for ImageConverter
 * (the screen DC is only a token: the gdi32 stand-in draws into memory DCs alone) and
 * SendMessage for MainForm.ActivateMdiChild, which returns 0 (Mono's X11 windows take no
 * Win32 messages from native code). */
#include <stdint.h>

static int screen_dc;

void *GetDC(void *hwnd)
{
	(void)hwnd;
	return &screen_dc;
}

int32_t ReleaseDC(void *hwnd, void *hdc)
{
	(void)hwnd;
	return hdc == &screen_dc;
}

intptr_t SendMessage(void *hwnd, int32_t msg, intptr_t wParam, intptr_t lParam)
{
	(void)hwnd; (void)msg; (void)wParam; (void)lParam;
	return 0;
}

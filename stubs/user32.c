/*
 * Stand-in for user32.dll's SendMessage, which Mono on Linux does not have: there is no monitor to
 * turn off and no other window to message here. Each call is printed on stderr and answered 0.
 * Built by the SMTRC project with gcc and reached through a dllmap in App.config.
 */
#include <stdio.h>
#include <stdint.h>

intptr_t SendMessage(intptr_t hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
	fprintf(stderr, "user32 SendMessage(hWnd=0x%lx, msg=0x%x, wParam=0x%lx, lParam=0x%lx)\n",
	        (long)hWnd, msg, (unsigned long)wParam, (long)lParam);
	return 0;
}

/*
 * Stand-in for the handheld's coredll.dll: the soft input panel calls that frmOptions makes
 * through DllImport. No input panel and no window of that name exist here, so each call does
 * nothing and reports that nothing was done. Built into libcoredll.so by stubs/with-standins;
 * Mono loads that for "coredll.dll".
 */

int SipShowIM(int status)
{
	return 0;
}

void *FindWindow(const char *className, const char *windowName)
{
	return 0;
}

void *MoveWindow(void *hWnd, int x, int y, int width, int height, int repaint)
{
	return 0;
}

int SipGetInfo(void *sipInfo)
{
	return 0;
}

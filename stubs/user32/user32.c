/*
 * Stand-in for user32's GetWindowLong, which SplashPanelWorkspace calls. It is not the Windows
 * library: it knows no window, so it reports no extended style (0) for any window and index.
 */
int GetWindowLong(void *hWnd, int nIndex)
{
    (void)hWnd;
    (void)nIndex;
    return 0;
}

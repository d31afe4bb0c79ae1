/* Stand-in for Windows' dwmapi.dll under Mono (no desktop window manager here):
   DwmSetWindowAttribute does nothing and returns S_OK. */
int DwmSetWindowAttribute(void *hwnd, int attribute, const void *value, int size)
{
    return 0;
}

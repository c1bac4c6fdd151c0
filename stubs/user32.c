/* Stand-in for Windows' user32.dll under Mono: the two entries that MainForm.OnMouseDown
   calls to let Windows move the widget. Here they do nothing, so a click no longer ends the
   program; the move itself stays Windows' job. */
int ReleaseCapture(void)
{
	return 1;
}

int SendMessage(void *hwnd, int msg, int wParam, int lParam)
{
	return 1;
}

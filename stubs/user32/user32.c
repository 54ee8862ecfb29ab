/*
 * Stand-in for the four Windows API (user32) calls of SyncScrollTree.cs, which Windows alone
 * has. Built by the add-in's project as a shared object named user32.dll beside the add-in.
 * Each window's scroll info is kept as last set and read back; SendMessageA does nothing and
 * returns 0. It cannot move a Mono tree: the other tree does not visibly follow.
 */
#include <stdint.h>
#include <string.h>

typedef struct {
    int cbSize, fMask, nMin, nMax, nPage, nPos, nTrackPos;
} SCROLLINFO;

#define MAX_BARS 64

static struct { int hwnd, bar; SCROLLINFO info; } bars[MAX_BARS];
static int bar_count;

/* The kept info of a window's bar; a new zeroed entry where none is kept (the oldest is reused). */
static SCROLLINFO *bar_info(int hwnd, int bar)
{
    int i;
    for (i = 0; i < bar_count; i++)
        if (bars[i].hwnd == hwnd && bars[i].bar == bar)
            return &bars[i].info;
    i = bar_count < MAX_BARS ? bar_count++ : 0;
    bars[i].hwnd = hwnd;
    bars[i].bar = bar;
    memset(&bars[i].info, 0, sizeof bars[i].info);
    return &bars[i].info;
}

int GetScrollInfo(intptr_t hWnd, int bar, SCROLLINFO *info)
{
    int cbSize = info->cbSize, fMask = info->fMask;
    *info = *bar_info((int)hWnd, bar);
    info->cbSize = cbSize;
    info->fMask = fMask;
    return 1;
}

int SetScrollInfo(int hWnd, int bar, const SCROLLINFO *info, int redraw)
{
    SCROLLINFO *kept = bar_info(hWnd, bar);
    (void)redraw;
    *kept = *info;
    return kept->nPos;
}

int GetScrollPos(int hWnd, int bar)
{
    return bar_info(hWnd, bar)->nPos;
}

int SendMessageA(int hWnd, unsigned int msg, int wParam, int lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

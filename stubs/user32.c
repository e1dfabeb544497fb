/*
 * Stand-in for the Windows functions that ClipMe.WinForms.UI calls through user32.dll and
 * kernel32.dll, which Mono on Linux does not have. It keeps the system-wide hotkey table for
 * RegisterHotKey and UnregisterHotKey, which leave their error code in the thread's errno as
 * Windows leaves it in the thread's last error: Mono saves errno right after a call declared
 * with SetLastError, and GetLastError returns errno as it stands when it is called.
 * SendMessage accepts every message and returns 0 (the list view under Mono is Mono's own).
 * The ClipMe.WinForms.UI project builds it into libuser32.so beside its assembly, and
 * ClipMe.WinForms.UI.dll.config maps the DllImport names to it.
 */
#include <errno.h>
#include <stdint.h>

#define MAX_HOTKEYS 256
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_HOTKEY_ALREADY_REGISTERED 1409
#define ERROR_HOTKEY_NOT_REGISTERED 1419

struct hotkey {
    void *window;
    int id;
    unsigned modifiers;
    unsigned key;
};

static struct hotkey hotkeys[MAX_HOTKEYS];
static int hotkey_count;

int RegisterHotKey(void *window, int id, unsigned modifiers, unsigned key)
{
    for (int i = 0; i < hotkey_count; i++) {
        if (hotkeys[i].modifiers == modifiers && hotkeys[i].key == key) {
            errno = ERROR_HOTKEY_ALREADY_REGISTERED;
            return 0;
        }
    }
    if (hotkey_count == MAX_HOTKEYS) {
        errno = ERROR_NOT_ENOUGH_MEMORY;
        return 0;
    }
    hotkeys[hotkey_count++] = (struct hotkey) { window, id, modifiers, key };
    errno = 0;
    return 1;
}

int UnregisterHotKey(void *window, int id)
{
    for (int i = 0; i < hotkey_count; i++) {
        if (hotkeys[i].window == window && hotkeys[i].id == id) {
            hotkeys[i] = hotkeys[--hotkey_count];
            errno = 0;
            return 1;
        }
    }
    errno = ERROR_HOTKEY_NOT_REGISTERED;
    return 0;
}

unsigned GetLastError(void)
{
    return errno;
}

intptr_t SendMessage(void *window, int message, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

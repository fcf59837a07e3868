/* Stand-in for Windows itself: the advapi32, user32 and kernel32 entry points that the
 * project's own P/Invokes reach. gcc builds it into build/libwin32.so and each assembly's
 * .config maps the three DLL names to it for Mono (stubs/win32/win32.targets).
 *
 * Drives: WIN32_DRIVES="E=/some/folder;F=/other" names the removable drives, each letter
 * pointing at a folder here; C: is the fixed drive "/". Windows are the X windows of Mono's
 * WinForms (libxcb); without a display there are none. */
#include <ctype.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef uint8_t BYTE;

/* What GetLastError answers; errno too, which Mono keeps for SetLastError = true. */
static __thread DWORD last_error;

static BOOL fail(DWORD error)
{
    last_error = error;
    errno = (int)error;
    return 0;
}

DWORD GetLastError(void)
{
    return last_error;
}

/* ---- advapi32: SIDs in the Windows layout; the token's groups follow the effective uid ---- */

typedef struct { BYTE Revision, SubAuthorityCount, IdentifierAuthority[6]; DWORD SubAuthority[]; } SID;
typedef struct { void *Sid; DWORD Attributes; } SID_AND_ATTRIBUTES;
typedef struct { DWORD GroupCount; SID_AND_ATTRIBUTES Groups[]; } TOKEN_GROUPS;

#define SID_SIZE(n) (sizeof(SID) + (n) * sizeof(DWORD))

/* TokenGroups: BUILTIN\Users (S-1-5-32-545), and BUILTIN\Administrators (S-1-5-32-544) for root. */
BOOL GetTokenInformation(void *token, int infoClass, void *info, DWORD length, DWORD *returnLength)
{
    static const DWORD rids[] = { 545, 544 };
    DWORD count = geteuid() == 0 ? 2 : 1, need, i;
    TOKEN_GROUPS *groups = info;
    BYTE *sids;

    if (infoClass != 2)
        return fail(87); /* ERROR_INVALID_PARAMETER */
    need = sizeof(TOKEN_GROUPS) + count * (sizeof(SID_AND_ATTRIBUTES) + SID_SIZE(2));
    *returnLength = need;
    if (info == NULL || length < need)
        return fail(122); /* ERROR_INSUFFICIENT_BUFFER */

    groups->GroupCount = count;
    sids = (BYTE *)&groups->Groups[count];
    for (i = 0; i < count; i++, sids += SID_SIZE(2)) {
        SID *sid = (SID *)sids;
        memset(sid, 0, SID_SIZE(2));
        sid->Revision = 1;
        sid->SubAuthorityCount = 2;
        sid->IdentifierAuthority[5] = 5; /* SECURITY_NT_AUTHORITY */
        sid->SubAuthority[0] = 32;       /* SECURITY_BUILTIN_DOMAIN_RID */
        sid->SubAuthority[1] = rids[i];
        groups->Groups[i].Sid = sid;
        groups->Groups[i].Attributes = 7; /* mandatory, enabled by default, enabled */
    }
    return 1;
}

BOOL AllocateAndInitializeSid(const BYTE *authority, BYTE count, DWORD s0, DWORD s1, DWORD s2, DWORD s3,
                              DWORD s4, DWORD s5, DWORD s6, DWORD s7, void **result)
{
    DWORD sub[8] = { s0, s1, s2, s3, s4, s5, s6, s7 };
    SID *sid;

    if (count == 0 || count > 8)
        return fail(87);
    if ((sid = malloc(SID_SIZE(count))) == NULL)
        return fail(8); /* ERROR_NOT_ENOUGH_MEMORY */
    sid->Revision = 1;
    sid->SubAuthorityCount = count;
    memcpy(sid->IdentifierAuthority, authority, 6);
    memcpy(sid->SubAuthority, sub, count * sizeof(DWORD));
    *result = sid;
    return 1;
}

BOOL IsValidSid(const SID *sid)
{
    return sid != NULL && sid->Revision == 1 && sid->SubAuthorityCount <= 15;
}

BOOL EqualSid(const SID *a, const SID *b)
{
    if (!IsValidSid(a) || !IsValidSid(b))
        return fail(87);
    last_error = 0;
    return a->SubAuthorityCount == b->SubAuthorityCount && memcmp(a, b, SID_SIZE(a->SubAuthorityCount)) == 0;
}

void *FreeSid(void *sid)
{
    free(sid);
    return NULL;
}

/* ---- kernel32 ---- */

/* Milliseconds since boot, as GetTickCount counts them. */
static DWORD ticks(void)
{
    struct timespec now;
    clock_gettime(CLOCK_BOOTTIME, &now);
    return (DWORD)(now.tv_sec * 1000 + now.tv_nsec / 1000000);
}

/* Every process here is in Mono's session 0, the one console session there is. */
DWORD WTSGetActiveConsoleSessionId(void)
{
    return 0;
}

/* The folder that drive `letter` stands for: C: is "/", the others come from WIN32_DRIVES. */
static int drive_folder(int letter, char *folder, size_t size, int *removable)
{
    const char *p = getenv("WIN32_DRIVES");

    letter = toupper(letter);
    for (; p != NULL && *p; p++) {
        size_t n;
        if (toupper((unsigned char)p[0]) == letter && (p[1] == '=' || (p[1] == ':' && p[2] == '='))) {
            p += p[1] == '=' ? 2 : 3;
            n = strcspn(p, ";");
            if (n >= size)
                return 0;
            memcpy(folder, p, n);
            folder[n] = 0;
            *removable = 1;
            return 1;
        }
        if ((p = strchr(p, ';')) == NULL)
            break;
    }
    if (letter != 'C')
        return 0;
    snprintf(folder, size, "/");
    *removable = 0;
    return 1;
}

/* "X:\" or "X:" -> DRIVE_REMOVABLE (2) or DRIVE_FIXED (3); DRIVE_NO_ROOT_DIR (1) if nothing is there. */
DWORD GetDriveType(const char *root)
{
    char folder[4096];
    int removable;
    struct stat st;

    if (root == NULL)
        root = "C:";
    if (!isalpha((unsigned char)root[0]) || root[1] != ':' || !drive_folder(root[0], folder, sizeof folder, &removable)
        || stat(folder, &st) != 0 || !S_ISDIR(st.st_mode))
        return 1;
    return removable ? 2 : 3;
}

/* "X:" -> the folder the drive stands for, as a double-NUL-ended list of one. */
DWORD QueryDosDevice(const char *name, char *target, DWORD max)
{
    char folder[4096];
    int removable;
    size_t n;

    if (name == NULL || !isalpha((unsigned char)name[0]) || name[1] != ':' || name[2] != 0
        || !drive_folder(name[0], folder, sizeof folder, &removable))
        return fail(2); /* ERROR_FILE_NOT_FOUND */
    n = strlen(folder);
    if (n + 2 > max)
        return fail(122);
    memcpy(target, folder, n + 1);
    target[n + 1] = 0;
    return (DWORD)(n + 2);
}

/* ---- user32 ---- */

/* One id in 0xC000..0xFFFF per name, ignoring case as Windows does; the same in every process
 * unless two names share a hash, in which case this process gives the later one the next id. */
DWORD RegisterWindowMessage(const char *name)
{
    static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
    static char *names[0x4000];
    DWORD hash = 2166136261u, slot;
    const char *p;

    if (name == NULL || *name == 0)
        return fail(87);
    for (p = name; *p; p++)
        hash = (hash ^ (BYTE)tolower((unsigned char)*p)) * 16777619u;
    pthread_mutex_lock(&lock);
    for (slot = hash % 0x4000; names[slot] != NULL && strcasecmp(names[slot], name) != 0; slot = (slot + 1) % 0x4000)
        ;
    if (names[slot] == NULL)
        names[slot] = strdup(name);
    pthread_mutex_unlock(&lock);
    return 0xC000 + slot;
}

/* MAPVK_VK_TO_CHAR (2): the unshifted character of a virtual key on a US keyboard, 0 if none. */
DWORD MapVirtualKey(DWORD code, DWORD type)
{
    static const char oem[] = ";=,-./`";  /* VK_OEM_1 (0xBA) .. VK_OEM_3 (0xC0) */
    static const char oem2[] = "[\\]'";   /* VK_OEM_4 (0xDB) .. VK_OEM_7 (0xDE) */
    static const char pad[] = "*+\0-./";  /* VK_MULTIPLY (0x6A) .. VK_DIVIDE (0x6F) */

    if (type != 2)
        return 0;
    if ((code >= '0' && code <= '9') || (code >= 'A' && code <= 'Z') || code == ' ' || code == 8 || code == 9
        || code == 13 || code == 27)
        return code;
    if (code >= 0x60 && code <= 0x69)
        return '0' + code - 0x60;
    if (code >= 0x6A && code <= 0x6F)
        return (BYTE)pad[code - 0x6A];
    if (code >= 0xBA && code <= 0xC0)
        return (BYTE)oem[code - 0xBA];
    if (code >= 0xDB && code <= 0xDE)
        return (BYTE)oem2[code - 0xDB];
    return 0;
}

/* The only input that reaches the stand-in is a hot key press (below); before one, the last
 * input it knows of is the start of the process. */
static volatile DWORD last_input;

BOOL GetLastInputInfo(DWORD *info)
{
    static DWORD start;
    unsigned long long since_boot;
    char stat[1024], *p;
    FILE *f;

    if (start == 0) {
        start = ticks();
        if ((f = fopen("/proc/self/stat", "r")) != NULL) {
            /* field 22, after the ")" that ends field 2, is the start in clock ticks since boot */
            if (fgets(stat, sizeof stat, f) != NULL && (p = strrchr(stat, ')')) != NULL
                && sscanf(p + 2, "%*c %*d %*d %*d %*d %*d %*u %*u %*u %*u %*u %*u %*u %*d %*d %*d %*d %*d %*d %llu",
                          &since_boot) == 1)
                start = (DWORD)(since_boot * 1000 / sysconf(_SC_CLK_TCK));
            fclose(f);
        }
    }
    info[1] = last_input ? last_input : start; /* LASTINPUTINFO.dwTime */
    return 1;
}

/* ---- user32 windows: Mono's WinForms draws on the X server, so windows are X windows. A
 * form's Handle is the child ("client") of the top-level window that carries its title; a
 * message posted to it is the ClientMessage "_SWF_PostMessageAtom" {hwnd, msg, wParam, lParam}
 * that Mono's X driver dispatches as a posted message. Without a display there are no windows. */

typedef struct xcb_connection_t xcb_connection_t;
typedef struct { unsigned int sequence; } xcb_cookie_t;
typedef struct { uint32_t *data; int rem, index; } xcb_screen_iterator_t;
extern xcb_connection_t *xcb_connect(const char *display, int *screen);
extern int xcb_connection_has_error(xcb_connection_t *c);
extern void xcb_disconnect(xcb_connection_t *c);
extern const BYTE *xcb_get_setup(xcb_connection_t *c);
extern xcb_screen_iterator_t xcb_setup_roots_iterator(const BYTE *setup);
extern void xcb_screen_next(xcb_screen_iterator_t *it);
extern BYTE *xcb_wait_for_event(xcb_connection_t *c);
extern void *xcb_request_check(xcb_connection_t *c, xcb_cookie_t cookie);
extern xcb_cookie_t xcb_intern_atom(xcb_connection_t *c, BYTE only_if_exists, uint16_t length, const char *name);
extern BYTE *xcb_intern_atom_reply(xcb_connection_t *c, xcb_cookie_t cookie, void **error);
extern xcb_cookie_t xcb_query_tree(xcb_connection_t *c, uint32_t window);
extern BYTE *xcb_query_tree_reply(xcb_connection_t *c, xcb_cookie_t cookie, void **error);
extern xcb_cookie_t xcb_get_property(xcb_connection_t *c, BYTE del, uint32_t window, uint32_t property, uint32_t type,
                                     uint32_t offset, uint32_t length);
extern BYTE *xcb_get_property_reply(xcb_connection_t *c, xcb_cookie_t cookie, void **error);
extern xcb_cookie_t xcb_get_window_attributes(xcb_connection_t *c, uint32_t window);
extern BYTE *xcb_get_window_attributes_reply(xcb_connection_t *c, xcb_cookie_t cookie, void **error);
extern xcb_cookie_t xcb_get_input_focus(xcb_connection_t *c);
extern BYTE *xcb_get_input_focus_reply(xcb_connection_t *c, xcb_cookie_t cookie, void **error);
extern xcb_cookie_t xcb_get_keyboard_mapping(xcb_connection_t *c, BYTE first, BYTE count);
extern BYTE *xcb_get_keyboard_mapping_reply(xcb_connection_t *c, xcb_cookie_t cookie, void **error);
extern xcb_cookie_t xcb_send_event_checked(xcb_connection_t *c, BYTE propagate, uint32_t window, uint32_t mask,
                                           const BYTE *event);
extern xcb_cookie_t xcb_map_window_checked(xcb_connection_t *c, uint32_t window);
extern xcb_cookie_t xcb_unmap_window_checked(xcb_connection_t *c, uint32_t window);
extern xcb_cookie_t xcb_configure_window_checked(xcb_connection_t *c, uint32_t window, uint16_t mask,
                                                 const uint32_t *values);
extern xcb_cookie_t xcb_set_input_focus_checked(xcb_connection_t *c, BYTE revert_to, uint32_t window, uint32_t time);
extern xcb_cookie_t xcb_grab_key_checked(xcb_connection_t *c, BYTE owner_events, uint32_t window, uint16_t modifiers,
                                         BYTE key, BYTE pointer_mode, BYTE keyboard_mode);
extern xcb_cookie_t xcb_ungrab_key_checked(xcb_connection_t *c, BYTE key, uint32_t window, uint16_t modifiers);

static xcb_connection_t *x;
static uint32_t root, atom_post, atom_utf8, atom_net_name, atom_wm_state, atom_change_state, atom_active;

static uint32_t atom(const char *name)
{
    BYTE *reply = xcb_intern_atom_reply(x, xcb_intern_atom(x, 0, strlen(name), name), NULL);
    uint32_t value = reply ? *(uint32_t *)(reply + 8) : 0;
    free(reply);
    return value;
}

static void x_open(void)
{
    int screen;
    xcb_screen_iterator_t it;
    xcb_connection_t *c = xcb_connect(NULL, &screen);

    if (xcb_connection_has_error(c)) {
        xcb_disconnect(c);
        return;
    }
    for (it = xcb_setup_roots_iterator(xcb_get_setup(c)); screen > 0 && it.rem > 1; screen--)
        xcb_screen_next(&it);
    root = it.data[0]; /* xcb_screen_t.root */
    x = c;
    atom_post = atom("_SWF_PostMessageAtom");
    atom_utf8 = atom("UTF8_STRING");
    atom_net_name = atom("_NET_WM_NAME");
    atom_wm_state = atom("WM_STATE");
    atom_change_state = atom("WM_CHANGE_STATE");
    atom_active = atom("_NET_ACTIVE_WINDOW");
}

static int display(void)
{
    static pthread_once_t once = PTHREAD_ONCE_INIT;
    pthread_once(&once, x_open);
    return x != NULL;
}

static int ok(xcb_cookie_t cookie)
{
    void *error = xcb_request_check(x, cookie);
    free(error);
    return error == NULL;
}

static int client_message(uint32_t to, uint32_t window, uint32_t type, uint32_t mask, const uint32_t data[5])
{
    BYTE event[32] = { 33, 32 }; /* ClientMessage, format 32 */
    memcpy(event + 4, &window, 4);
    memcpy(event + 8, &type, 4);
    memcpy(event + 12, data, 20);
    return ok(xcb_send_event_checked(x, 0, to, mask, event));
}

static BOOL post(uint32_t hwnd, uint32_t msg, uint32_t wparam, uint32_t lparam)
{
    const uint32_t data[5] = { hwnd, msg, wparam, lparam, 0 };
    if (!display() || hwnd == 0 || !client_message(hwnd, hwnd, atom_post, 0, data))
        return fail(1400); /* ERROR_INVALID_WINDOW_HANDLE */
    return 1;
}

BOOL PostMessage(uint32_t hwnd, uint32_t msg, int32_t wparam, int32_t lparam)
{
    return post(hwnd, msg, (uint32_t)wparam, (uint32_t)lparam);
}

/* Children of a window (free the reply); parent in *parent. */
static uint32_t *children(uint32_t window, int *count, uint32_t *parent, BYTE **reply)
{
    void *error = NULL; /* taken here, or it would wait in the event queue */

    *reply = xcb_query_tree_reply(x, xcb_query_tree(x, window), &error);
    free(error);
    if (*reply == NULL)
        return NULL;
    *parent = *(uint32_t *)(*reply + 12);
    *count = *(uint16_t *)(*reply + 16);
    return (uint32_t *)(*reply + 32);
}

/* The top-level window that holds hwnd (a form's Handle is one level below it). */
static uint32_t top_of(uint32_t hwnd)
{
    uint32_t parent = 0;
    int count;
    BYTE *reply;

    while (display() && hwnd != 0 && hwnd != root && children(hwnd, &count, &parent, &reply) != NULL) {
        free(reply);
        if (parent == root)
            return hwnd;
        hwnd = parent;
    }
    return 0;
}

/* The handle a program holds for a top-level window: Mono's client window, else the window. */
static uint32_t handle_of(uint32_t top)
{
    uint32_t parent, handle = top;
    int count;
    BYTE *reply;
    uint32_t *list = children(top, &count, &parent, &reply);

    if (list != NULL && count > 0)
        handle = list[0];
    free(reply);
    return handle;
}

/* A property's bytes (free the reply), or NULL. */
static BYTE *property(uint32_t window, uint32_t name, uint32_t type, int *length, BYTE **reply)
{
    void *error = NULL;

    *reply = xcb_get_property_reply(x, xcb_get_property(x, 0, window, name, type, 0, 1024), &error);
    free(error);
    if (*reply == NULL || (*reply)[1] == 0) {
        free(*reply);
        return *reply = NULL;
    }
    *length = *(uint32_t *)(*reply + 16) * ((*reply)[1] / 8);
    return *reply + 32;
}

static int titled(uint32_t window, const char *title)
{
    int length, match = 0;
    BYTE *reply;
    BYTE *name = property(window, atom_net_name, atom_utf8, &length, &reply);

    if (name == NULL)
        name = property(window, 39 /* WM_NAME */, 31 /* STRING */, &length, &reply);
    if (name != NULL)
        match = (size_t)length == strlen(title) && strncasecmp((char *)name, title, length) == 0;
    free(reply);
    return match;
}

/* Top-level windows by title (a window manager's frame holds the titled window one level down);
 * the callers pass no class name. Strings are UTF-16 (CharSet.Unicode). */
intptr_t FindWindow(const uint16_t *class_name, const uint16_t *window_name)
{
    char title[1024];
    size_t n = 0;
    uint32_t parent, found = 0, *tops, *inner;
    int count, inner_count, i, j;
    BYTE *reply, *inner_reply;

    if (window_name == NULL || !display())
        return 0;
    for (; *window_name && n < sizeof title - 4; window_name++) { /* UTF-16 to UTF-8 */
        uint32_t c = *window_name;
        if (c >= 0xD800 && c < 0xDC00 && window_name[1] >= 0xDC00 && window_name[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++window_name - 0xDC00);
        if (c < 0x80)
            title[n++] = c;
        else if (c < 0x800)
            title[n++] = 0xC0 | c >> 6, title[n++] = 0x80 | (c & 0x3F);
        else if (c < 0x10000)
            title[n++] = 0xE0 | c >> 12, title[n++] = 0x80 | (c >> 6 & 0x3F), title[n++] = 0x80 | (c & 0x3F);
        else
            title[n++] = 0xF0 | c >> 18, title[n++] = 0x80 | (c >> 12 & 0x3F), title[n++] = 0x80 | (c >> 6 & 0x3F),
            title[n++] = 0x80 | (c & 0x3F);
    }
    title[n] = 0;
    if ((tops = children(root, &count, &parent, &reply)) == NULL)
        return 0;
    for (i = 0; i < count && !found; i++) {
        if (titled(tops[i], title))
            found = tops[i];
        else if ((inner = children(tops[i], &inner_count, &parent, &inner_reply)) != NULL) {
            for (j = 0; j < inner_count && !found; j++)
                if (titled(inner[j], title))
                    found = inner[j];
            free(inner_reply);
        }
    }
    free(reply);
    return found ? handle_of(found) : 0;
}

static int viewable(uint32_t window)
{
    void *error = NULL;
    BYTE *reply = xcb_get_window_attributes_reply(x, xcb_get_window_attributes(x, window), &error);
    int result = reply != NULL && reply[26] == 2; /* map_state IsViewable */
    free(reply);
    free(error);
    return result;
}

/* SW_HIDE unmaps, the minimising commands ask the window manager to iconify (ICCCM), the
 * others map the window; the answer is whether it was visible before. */
BOOL ShowWindow(uint32_t hwnd, int command)
{
    uint32_t top = top_of(hwnd);
    const uint32_t iconic[5] = { 3 };
    BOOL was_visible;

    if (top == 0)
        return fail(1400);
    was_visible = viewable(top);
    if (command == 0)
        ok(xcb_unmap_window_checked(x, top));
    else if (command == 2 || command == 6 || command == 7 || command == 11)
        client_message(root, top, atom_change_state, 0x180000 /* SubstructureRedirect|Notify */, iconic);
    else
        ok(xcb_map_window_checked(x, top));
    return was_visible;
}

BOOL ShowWindowAsync(uint32_t hwnd, int command)
{
    if (top_of(hwnd) == 0)
        return fail(1400);
    ShowWindow(hwnd, command);
    return 1;
}

BOOL IsIconic(uint32_t hwnd)
{
    uint32_t top = top_of(hwnd);
    int length, iconic = 0;
    BYTE *reply, *state;

    if (top != 0 && (state = property(top, atom_wm_state, atom_wm_state, &length, &reply)) != NULL) {
        iconic = length >= 4 && *(uint32_t *)state == 3; /* IconicState */
        free(reply);
    }
    return iconic;
}

/* Raise the window and give it the focus (and ask an EWMH window manager to activate it). */
BOOL SetForegroundWindow(uint32_t hwnd)
{
    uint32_t top = top_of(hwnd);
    const uint32_t above = 0, activate[5] = { 2 /* from a pager: honoured */ };

    if (top == 0)
        return fail(1400);
    client_message(root, top, atom_active, 0x180000, activate);
    ok(xcb_configure_window_checked(x, top, 0x40 /* StackMode */, &above));
    return ok(xcb_set_input_focus_checked(x, 2 /* RevertToParent */, top, 0));
}

intptr_t GetForegroundWindow(void)
{
    BYTE *reply;
    uint32_t focus = 0;

    if (!display())
        return 0;
    reply = xcb_get_input_focus_reply(x, xcb_get_input_focus(x), NULL);
    if (reply != NULL)
        focus = *(uint32_t *)(reply + 8);
    free(reply);
    focus = top_of(focus > 1 ? focus : 0); /* None and PointerRoot are no window */
    return focus ? handle_of(focus) : 0;
}

/* Synthetic mouse input: the stand-in has no way to inject it. */
void mouse_event(DWORD flags, DWORD dx, DWORD dy, DWORD data, void *extra)
{
}

/* ---- user32 hot keys: a key grab on the X root window; a thread turns each press into
 * WM_HOTKEY posted to the window that registered it. Without a display they are only kept. ---- */

static struct hotkey { uint32_t hwnd; int id, modifiers, vk; BYTE keycode; uint16_t xmods; } hotkeys[64];
static pthread_mutex_t hotkey_lock = PTHREAD_MUTEX_INITIALIZER;
static const uint16_t ignored_mods[] = { 0, 2, 16, 18 }; /* with CapsLock and NumLock on or off */

/* The X keysym of a virtual key: letters, digits, F1..F24, keypad, cursor keys, punctuation. */
static uint32_t keysym_of(int vk)
{
    static const struct { BYTE vk; uint16_t sym; } named[] = {
        { 0x08, 0xFF08 }, { 0x09, 0xFF09 }, { 0x0D, 0xFF0D }, { 0x13, 0xFF13 }, { 0x1B, 0xFF1B },
        { 0x21, 0xFF55 }, { 0x22, 0xFF56 }, { 0x23, 0xFF57 }, { 0x24, 0xFF50 }, { 0x25, 0xFF51 },
        { 0x26, 0xFF52 }, { 0x27, 0xFF53 }, { 0x28, 0xFF54 }, { 0x2C, 0xFF61 }, { 0x2D, 0xFF63 }, { 0x2E, 0xFFFF } };
    DWORD c;
    size_t i;

    if (vk >= 'A' && vk <= 'Z')
        return vk + 32;
    if (vk >= 0x60 && vk <= 0x6F)
        return vk < 0x6A ? 0xFFB0 + vk - 0x60 : 0xFFAA + vk - 0x6A;
    if (vk >= 0x70 && vk <= 0x87)
        return 0xFFBE + vk - 0x70;
    for (i = 0; i < sizeof named / sizeof named[0]; i++)
        if (named[i].vk == vk)
            return named[i].sym;
    c = MapVirtualKey(vk, 2);
    return c > ' ' && c < 127 ? c : 0;
}

static BYTE keycode_of(uint32_t keysym)
{
    const BYTE *setup = xcb_get_setup(x);
    BYTE min = setup[34], max = setup[35], found = 0; /* xcb_setup_t.min_keycode, max_keycode */
    BYTE *reply = xcb_get_keyboard_mapping_reply(x, xcb_get_keyboard_mapping(x, min, max - min + 1), NULL);
    int i, per;

    if (reply == NULL)
        return 0;
    per = reply[1];
    for (i = 0; i < (max - min + 1) * per && keysym != 0 && !found; i++)
        if (((uint32_t *)(reply + 32))[i] == keysym)
            found = min + i / per;
    free(reply);
    return found;
}

static void *hotkey_thread(void *unused)
{
    BYTE *event;
    int i;

    while ((event = xcb_wait_for_event(x)) != NULL) {
        if ((event[0] & 0x7F) == 2) { /* KeyPress: detail = keycode, state at 28 */
            uint16_t state = *(uint16_t *)(event + 28) & ~18;
            last_input = ticks();
            pthread_mutex_lock(&hotkey_lock);
            for (i = 0; i < 64; i++)
                if (hotkeys[i].vk != 0 && hotkeys[i].keycode == event[1] && hotkeys[i].xmods == state)
                    post(hotkeys[i].hwnd, 0x312 /* WM_HOTKEY */, hotkeys[i].id,
                         (uint32_t)hotkeys[i].vk << 16 | (hotkeys[i].modifiers & 0xF));
            pthread_mutex_unlock(&hotkey_lock);
        }
        free(event);
    }
    return NULL;
}

/* Grab (or release) the key on the root window; grabbing fails if another client holds it. */
static int grab(struct hotkey *key, int on)
{
    size_t i;
    int granted = 1;

    for (i = 0; i < 4; i++)
        if (on)
            granted = granted && ok(xcb_grab_key_checked(x, 1, root, key->xmods | ignored_mods[i], key->keycode, 1, 1));
        else
            ok(xcb_ungrab_key_checked(x, key->keycode, root, key->xmods | ignored_mods[i]));
    if (on && !granted)
        grab(key, 0);
    return granted;
}

BOOL RegisterHotKey(uint32_t hwnd, int id, int modifiers, int vk)
{
    static pthread_t thread;
    struct hotkey key = { hwnd, id, modifiers, vk };
    int i, slot = -1;

    pthread_mutex_lock(&hotkey_lock);
    for (i = 0; i < 64; i++) {
        if (hotkeys[i].vk == 0) {
            if (slot < 0)
                slot = i;
        } else if ((hotkeys[i].hwnd == hwnd && hotkeys[i].id == id)
                   || ((hotkeys[i].modifiers & 0xF) == (modifiers & 0xF) && hotkeys[i].vk == vk)) {
            pthread_mutex_unlock(&hotkey_lock);
            return fail(1409); /* ERROR_HOTKEY_ALREADY_REGISTERED */
        }
    }
    if (slot < 0 || vk == 0) {
        pthread_mutex_unlock(&hotkey_lock);
        return fail(87);
    }
    if (display() && (key.keycode = keycode_of(keysym_of(vk))) != 0) {
        /* MOD_ALT, MOD_CONTROL, MOD_SHIFT, MOD_WIN -> Mod1, Control, Shift, Mod4 */
        key.xmods = (modifiers & 1 ? 8 : 0) | (modifiers & 2 ? 4 : 0) | (modifiers & 4 ? 1 : 0) | (modifiers & 8 ? 64 : 0);
        if (!grab(&key, 1)) {
            pthread_mutex_unlock(&hotkey_lock);
            return fail(1409);
        }
        if (thread == 0)
            pthread_create(&thread, NULL, hotkey_thread, NULL);
    }
    hotkeys[slot] = key;
    pthread_mutex_unlock(&hotkey_lock);
    return 1;
}

BOOL UnregisterHotKey(uint32_t hwnd, int id)
{
    int i;

    pthread_mutex_lock(&hotkey_lock);
    for (i = 0; i < 64; i++)
        if (hotkeys[i].vk != 0 && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            if (hotkeys[i].keycode != 0)
                grab(&hotkeys[i], 0);
            hotkeys[i].vk = 0;
            pthread_mutex_unlock(&hotkey_lock);
            return 1;
        }
    pthread_mutex_unlock(&hotkey_lock);
    return fail(1419); /* ERROR_HOTKEY_NOT_REGISTERED */
}

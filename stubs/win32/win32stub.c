/*
 * Stand-in for Windows' own DLLs under Mono on Linux: gdi32, user32, kernel32, winmm, msimg32, advapi32,
 * imm32, msvcrt, comctl32, wininet and shell32 (not coredll, the Windows CE branch, which Linux never takes).
 *
 * Windows is the host of the survey suite; its renderer and window manager are not rebuilt. This library
 * exports each function that the parts' DllImports of those DLLs name (the entry point, not the C# name),
 * and Mono maps the DLL names to it with the dllmap in win32stub.dllmap (Parts.dll.config and the exes'
 * configs). What it does:
 *   - drawing calls draw nothing and succeed;
 *   - pens, brushes, fonts, bitmaps, regions, DCs and kernel objects are small positive handles, distinct
 *     while alive (they fit both the int and the IntPtr the wrappers pass), and remember what they were
 *     made with; a DC keeps its selected pen, brush, font and bitmap, and SelectObject returns the one
 *     selected before; a DC this library did not make (Graphics.GetHdc) is tracked the same way;
 *   - DrawText measures from the selected font, GetObject and GetDeviceCaps answer from the object and a
 *     1920x1080 screen at 96 dpi;
 *   - time, files, events, file mappings, profile (.ini) files and critical sections are the real ones;
 *   - what would change the machine (SetLocalTime, SetSystemTime, SetTimeZoneInformation, ExitWindowsEx)
 *     changes nothing and fails with ERROR_PRIVILEGE_NOT_HELD; sounds play nowhere;
 *   - SendMessage, PostMessage and SetParent reach the process's own managed windows through the handler
 *     that stubs/win32/Win32Windows.cs registers; other handles are no windows here.
 * Last errors are Win32 codes, kept for GetLastError and put in errno for imports marked SetLastError.
 * Strings arrive as UTF-8 (Mono's ANSI and Auto marshalling on Linux); LOGFONT and TIME_ZONE_INFORMATION
 * carry UTF-16 as their structs say.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define API __attribute__((visibility("default")))
typedef int32_t BOOL;
typedef int32_t H;          /* a handle as the wrappers pass it: int, or the low half of an IntPtr */
typedef intptr_t HRET;      /* a handle returned: fits both int and IntPtr */
typedef uint16_t WCHAR;

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t x, y; } POINT;
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct { int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
                 uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision,
                         lfQuality, lfPitchAndFamily; WCHAR lfFaceName[32]; } LOGFONTW;
typedef struct { int32_t bmType, bmWidth, bmHeight, bmWidthBytes; uint16_t bmPlanes, bmBitsPixel; void *bmBits; } BITMAP;
typedef struct { uint32_t lopnStyle; POINT lopnWidth; uint32_t lopnColor; } LOGPEN;
typedef struct { uint32_t lbStyle, lbColor; uintptr_t lbHatch; } LOGBRUSH;
typedef struct { int32_t biSize, biWidth, biHeight; uint16_t biPlanes, biBitCount; } BITMAPINFOHEADER;
typedef struct { uint32_t Internal, InternalHigh, Offset, OffsetHigh, hEvent; } OVERLAPPED; /* as the wrappers declare it */
typedef struct { int32_t Bias; WCHAR StandardName[32]; SYSTEMTIME StandardDate; int32_t StandardBias;
                 WCHAR DaylightName[32]; SYSTEMTIME DaylightDate; int32_t DaylightBias; } TIME_ZONE_INFORMATION;

enum { ERROR_FILE_NOT_FOUND = 2, ERROR_PATH_NOT_FOUND = 3, ERROR_ACCESS_DENIED = 5, ERROR_INVALID_HANDLE = 6,
       ERROR_NOT_ENOUGH_MEMORY = 8, ERROR_INVALID_PARAMETER = 87, ERROR_ALREADY_EXISTS = 183,
       ERROR_HOTKEY_ALREADY_REGISTERED = 1409, ERROR_HOTKEY_NOT_REGISTERED = 1419, ERROR_NOT_ALL_ASSIGNED = 1300,
       ERROR_NO_SUCH_PRIVILEGE = 1313, ERROR_PRIVILEGE_NOT_HELD = 1314 };

static __thread uint32_t last_error;
static int fail(uint32_t code) { last_error = code; errno = (int)code; return 0; }
static int win32_error(int e)
{
    switch (e) {
    case ENOENT: return ERROR_FILE_NOT_FOUND;
    case ENOTDIR: return ERROR_PATH_NOT_FOUND;
    case EACCES: case EPERM: case EROFS: return ERROR_ACCESS_DENIED;
    case EEXIST: return 80; /* ERROR_FILE_EXISTS */
    case EBADF: return ERROR_INVALID_HANDLE;
    case ENOMEM: return ERROR_NOT_ENOUGH_MEMORY;
    default: return ERROR_INVALID_PARAMETER;
    }
}
static int fail_errno(void) { return fail(win32_error(errno)); }

/* ---- the handle table ---------------------------------------------------------------------------- */

enum kind { K_FREE, K_PEN, K_BRUSH, K_FONT, K_BITMAP, K_REGION, K_PALETTE, K_DC, K_FILE, K_EVENT, K_MAPPING,
            K_TOKEN, K_CURSOR, K_IMC };
enum dckind { DC_MEMORY = 1, DC_WINDOW, DC_PAINT, DC_FOREIGN };

typedef struct {
    int dckind;
    H pen, brush, font, bitmap, clip;
    int32_t bkmode, bkcolor, textcolor, textalign, rop2, stretchmode, dcpen, dcbrush;
    POINT pos, vporg;
} DC;

typedef struct {
    int kind, stock, next_free;
    union {
        LOGPEN pen;
        LOGBRUSH brush;
        LOGFONTW font;
        struct { int32_t width, height, bits; } bitmap;
        struct { RECT r; int type; } region;
        DC dc;
        int fd;
        struct { int manual, signalled; } event;
        struct { int fd; size_t size; char name[64]; } mapping;
    } u;
} OBJ;

#define HBASE 0x10          /* handle = HBASE + index: never 0, never -1 */
#define NSTOCK 21           /* stock objects 0..19 (GetStockObject) and 20, a memory DC's 1x1 bitmap */
static OBJ *objs;
static int nobjs, cap, free_head = -1;
static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static pthread_cond_t event_cond = PTHREAD_COND_INITIALIZER;
#define LOCK pthread_mutex_lock(&lock)
#define UNLOCK pthread_mutex_unlock(&lock)

static OBJ *get(H h, int kind)
{
    int i = h - HBASE;
    if (i < 0 || i >= nobjs || objs[i].kind == K_FREE || (kind && objs[i].kind != kind)) return NULL;
    return &objs[i];
}

static H make(int kind)
{
    int i;
    if (free_head >= 0) { i = free_head; free_head = objs[i].next_free; }
    else {
        if (nobjs == cap) {
            cap = cap ? cap * 2 : 256;
            objs = realloc(objs, cap * sizeof(OBJ));
        }
        i = nobjs++;
    }
    memset(&objs[i], 0, sizeof(OBJ));
    objs[i].kind = kind;
    return HBASE + i;
}

static void drop(H h)
{
    int i = h - HBASE;
    objs[i].kind = K_FREE;
    objs[i].next_free = free_head;
    free_head = i;
}

static void make_stock(int index, int kind)
{
    objs[index].kind = kind;
    objs[index].stock = 1;
}

#define RGB(r, g, b) ((uint32_t)(r) | (uint32_t)(g) << 8 | (uint32_t)(b) << 16)
__attribute__((constructor)) static void init_stock(void)
{
    static const uint32_t brushes[] = { RGB(255, 255, 255), RGB(192, 192, 192), RGB(128, 128, 128), RGB(64, 64, 64), 0 };
    static const int font_heights[] = { 12, 12, 12, 16, 16, 0, 16, -11 };
    int i;
    cap = 256;
    objs = calloc(cap, sizeof(OBJ));
    nobjs = NSTOCK;                                         /* index 9 has no stock object: it stays free */
    for (i = 0; i <= 5; i++) {                              /* WHITE_BRUSH .. NULL_BRUSH */
        make_stock(i, K_BRUSH);
        objs[i].u.brush.lbStyle = i == 5 ? 1 : 0;           /* BS_NULL : BS_SOLID */
        objs[i].u.brush.lbColor = i < 5 ? brushes[i] : 0;
    }
    for (i = 6; i <= 8; i++) {                              /* WHITE_PEN, BLACK_PEN, NULL_PEN */
        make_stock(i, K_PEN);
        objs[i].u.pen.lopnStyle = i == 8 ? 5 : 0;
        objs[i].u.pen.lopnWidth.x = 1;
        objs[i].u.pen.lopnColor = i == 6 ? RGB(255, 255, 255) : 0;
    }
    for (i = 10; i <= 17; i++) {                            /* the fonts, and DEFAULT_PALETTE at 15 */
        make_stock(i, i == 15 ? K_PALETTE : K_FONT);
        objs[i].u.font.lfHeight = font_heights[i - 10];
        objs[i].u.font.lfWeight = 400;
    }
    make_stock(18, K_BRUSH);                                /* DC_BRUSH */
    objs[18].u.brush.lbColor = RGB(255, 255, 255);
    make_stock(19, K_PEN);                                  /* DC_PEN */
    objs[19].u.pen.lopnWidth.x = 1;
    make_stock(20, K_BITMAP);
    objs[20].u.bitmap.width = objs[20].u.bitmap.height = objs[20].u.bitmap.bits = 1;
}

/* DCs this library did not make (a Graphics' HDC under Mono is a pointer) are tracked by value. */
typedef struct foreign { intptr_t h; DC dc; struct foreign *next; } FOREIGN;
static FOREIGN *foreign_dcs;

static void dc_defaults(DC *dc, int dckind)
{
    memset(dc, 0, sizeof(DC));
    dc->dckind = dckind;
    dc->pen = HBASE + 7; dc->brush = HBASE + 0; dc->font = HBASE + 13; dc->bitmap = HBASE + 20;
    dc->bkmode = 2; dc->bkcolor = RGB(255, 255, 255); dc->rop2 = 13; dc->stretchmode = 1;
    dc->dcbrush = RGB(255, 255, 255);
}

static DC *dc_of(intptr_t hdc)
{
    FOREIGN *f;
    if (!hdc) return NULL;
    if (hdc > 0 && hdc < INT32_MAX) {
        OBJ *o = get((H)hdc, K_DC);
        if (o) return &o->u.dc;
        if (hdc - HBASE < nobjs) return NULL;               /* one of ours, but not a DC */
    }
    for (f = foreign_dcs; f; f = f->next) if (f->h == hdc) return &f->dc;
    f = calloc(1, sizeof(FOREIGN));
    f->h = hdc;
    dc_defaults(&f->dc, DC_FOREIGN);
    f->next = foreign_dcs;
    foreign_dcs = f;
    return &f->dc;
}

static HRET new_dc(int dckind)
{
    H h;
    LOCK;
    h = make(K_DC);
    dc_defaults(&objs[h - HBASE].u.dc, dckind);
    UNLOCK;
    return h;
}

static BOOL free_dc(intptr_t hdc, int dckind_wanted)
{
    FOREIGN **p;
    BOOL ok = 0;
    LOCK;
    if (hdc > 0 && hdc < INT32_MAX && get((H)hdc, K_DC)) {
        if (!dckind_wanted || get((H)hdc, K_DC)->u.dc.dckind == dckind_wanted) {
            drop((H)hdc);
            ok = 1;
        }
    } else {
        for (p = &foreign_dcs; *p; p = &(*p)->next) {
            if ((*p)->h == hdc) { FOREIGN *f = *p; *p = f->next; free(f); ok = 1; break; }
        }
    }
    UNLOCK;
    return ok ? 1 : fail(ERROR_INVALID_HANDLE);
}

/* Reads a DC value into the caller's result under the lock; a zero DC fails the call. */
#define WITH_DC(hdc, dc, failure) DC *dc; LOCK; dc = dc_of(hdc); if (!dc) { UNLOCK; fail(ERROR_INVALID_HANDLE); return failure; }
#define SWAP_DC_FIELD(hdc, field, value) \
    { int32_t old; WITH_DC(hdc, dc, 0) old = dc->field; dc->field = value; UNLOCK; return old; }

/* ---- gdi32: objects --------------------------------------------------------------------------------- */

API HRET CreatePen(int32_t style, int32_t width, uint32_t color)
{
    H h; OBJ *o;
    LOCK;
    h = make(K_PEN); o = get(h, 0);
    o->u.pen.lopnStyle = style; o->u.pen.lopnWidth.x = width; o->u.pen.lopnColor = color;
    UNLOCK;
    return h;
}

static HRET new_brush(uint32_t style, uint32_t color, uintptr_t hatch)
{
    H h; OBJ *o;
    LOCK;
    h = make(K_BRUSH); o = get(h, 0);
    o->u.brush.lbStyle = style; o->u.brush.lbColor = color; o->u.brush.lbHatch = hatch;
    UNLOCK;
    return h;
}
API HRET CreateSolidBrush(uint32_t color) { return new_brush(0, color, 0); }
API HRET CreateHatchBrush(int32_t hatch, uint32_t color) { return new_brush(2, color, (uintptr_t)hatch); }
API HRET CreatePatternBrush(H bitmap)
{
    if (!get(bitmap, K_BITMAP)) return fail(ERROR_INVALID_HANDLE);
    return new_brush(3, 0, (uintptr_t)bitmap);
}

API HRET CreateFontIndirect(const LOGFONTW *lf)
{
    H h;
    if (!lf) return fail(ERROR_INVALID_PARAMETER);
    LOCK;
    h = make(K_FONT);
    get(h, 0)->u.font = *lf;
    UNLOCK;
    return h;
}

static HRET new_bitmap(int32_t width, int32_t height, int32_t bits)
{
    H h; OBJ *o;
    if (width <= 0 || height == 0) return fail(ERROR_INVALID_PARAMETER);
    LOCK;
    h = make(K_BITMAP); o = get(h, 0);
    o->u.bitmap.width = width; o->u.bitmap.height = height < 0 ? -height : height; o->u.bitmap.bits = bits;
    UNLOCK;
    return h;
}
API HRET CreateBitmap(int32_t width, int32_t height, int32_t planes, int32_t bits, const void *data)
{
    return new_bitmap(width, height, planes * bits);
}
API HRET CreateCompatibleBitmap(intptr_t hdc, int32_t width, int32_t height) { return new_bitmap(width, height, 32); }
/* The wrapper takes the pixel pointer as a 32-bit int, so only 4 bytes are written: no pixels (0). */
API HRET CreateDIBSection(intptr_t hdc, const BITMAPINFOHEADER *bmi, int32_t usage, int32_t *bits, intptr_t section, int32_t offset)
{
    if (bits) *bits = 0;
    if (!bmi) return fail(ERROR_INVALID_PARAMETER);
    return new_bitmap(bmi->biWidth, bmi->biHeight, bmi->biBitCount);
}

static int region_type(const RECT *r) { return r->left >= r->right || r->top >= r->bottom ? 1 : 2; } /* NULLREGION, SIMPLEREGION */
API HRET CreateRectRgn(int32_t left, int32_t top, int32_t right, int32_t bottom)
{
    H h; OBJ *o;
    LOCK;
    h = make(K_REGION); o = get(h, 0);
    o->u.region.r.left = left < right ? left : right; o->u.region.r.right = left < right ? right : left;
    o->u.region.r.top = top < bottom ? top : bottom; o->u.region.r.bottom = top < bottom ? bottom : top;
    o->u.region.type = region_type(&o->u.region.r);
    UNLOCK;
    return h;
}

/* Regions are kept as their bounding rectangle; a result that one rectangle can't hold is COMPLEXREGION. */
static int contains(const RECT *a, const RECT *b)
{
    return a->left <= b->left && a->top <= b->top && a->right >= b->right && a->bottom >= b->bottom;
}
API int32_t CombineRgn(H dest, H src1, H src2, int32_t mode)
{
    OBJ *d, *a, *b;
    RECT r, x, y, i, u;
    int type;
    LOCK;
    d = get(dest, K_REGION); a = get(src1, K_REGION); b = get(src2, K_REGION);
    if (!d || !a || (mode != 5 && !b)) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
    x = a->u.region.r;
    y = b ? b->u.region.r : x;
    i.left = x.left > y.left ? x.left : y.left; i.top = x.top > y.top ? x.top : y.top;
    i.right = x.right < y.right ? x.right : y.right; i.bottom = x.bottom < y.bottom ? x.bottom : y.bottom;
    u.left = x.left < y.left ? x.left : y.left; u.top = x.top < y.top ? x.top : y.top;
    u.right = x.right > y.right ? x.right : y.right; u.bottom = x.bottom > y.bottom ? x.bottom : y.bottom;
    switch (mode) {
    case 5: r = x; type = a->u.region.type; break;                         /* RGN_COPY */
    case 1: r = i; type = region_type(&i) == 1 ? 1 : a->u.region.type == 3 || b->u.region.type == 3 ? 3 : 2; break; /* RGN_AND */
    case 2:                                                                 /* RGN_OR */
        r = region_type(&x) == 1 ? y : region_type(&y) == 1 ? x : u;
        type = region_type(&r) == 1 ? 1 : contains(&x, &y) ? a->u.region.type : contains(&y, &x) ? b->u.region.type : 3;
        break;
    case 3:                                                                 /* RGN_XOR */
        r = region_type(&x) == 1 ? y : region_type(&y) == 1 ? x : u;
        type = region_type(&r) == 1 || !memcmp(&x, &y, sizeof x) ? 1 : region_type(&i) == 1 && (region_type(&x) == 1 || region_type(&y) == 1) ? 2 : 3;
        break;
    case 4:                                                                 /* RGN_DIFF */
        r = x;
        type = region_type(&x) == 1 || contains(&y, &x) ? 1 : region_type(&i) == 1 ? a->u.region.type : 3;
        break;
    default: UNLOCK; return fail(ERROR_INVALID_PARAMETER);
    }
    if (type == 1) memset(&r, 0, sizeof r);
    d->u.region.r = r; d->u.region.type = type;
    UNLOCK;
    return type;
}

API HRET GetStockObject(int32_t index)
{
    if (index < 0 || index >= NSTOCK - 1 || index == 9) return 0;
    return HBASE + index;
}

API BOOL DeleteObject(H h)
{
    OBJ *o;
    BOOL ok = 1;
    LOCK;
    o = get(h, 0);
    if (!o || o->kind == K_DC || o->kind > K_PALETTE) ok = fail(ERROR_INVALID_HANDLE);
    else if (!o->stock) drop(h);
    UNLOCK;
    return ok;
}

/* Returns the object of the same kind selected before; a region is copied into the clip instead. */
API HRET SelectObject(intptr_t hdc, H h)
{
    OBJ *o;
    H old = 0;
    WITH_DC(hdc, dc, 0)
    o = get(h, 0);
    if (!o) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
    switch (o->kind) {
    case K_PEN: old = dc->pen; dc->pen = h; break;
    case K_BRUSH: old = dc->brush; dc->brush = h; break;
    case K_FONT: old = dc->font; dc->font = h; break;
    case K_BITMAP:
        if (dc->dckind != DC_MEMORY && dc->dckind != DC_FOREIGN) break;
        old = dc->bitmap; dc->bitmap = h; break;
    case K_REGION: dc->clip = h; old = o->u.region.type; break;
    default: break;
    }
    UNLOCK;
    return old ? old : fail(ERROR_INVALID_PARAMETER);
}

API int32_t SelectClipRgn(intptr_t hdc, H rgn)
{
    OBJ *o;
    int type = 2;
    WITH_DC(hdc, dc, 0)
    if (rgn && !(o = get(rgn, K_REGION))) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
    if (rgn) type = o->u.region.type;
    dc->clip = rgn;
    UNLOCK;
    return type;
}

API int32_t GetObject(H h, int32_t size, void *buf)
{
    OBJ *o;
    union { BITMAP bm; LOGPEN pen; LOGBRUSH brush; LOGFONTW font; } out;
    int32_t n;
    memset(&out, 0, sizeof out);
    LOCK;
    o = get(h, 0);
    if (!o) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
    switch (o->kind) {
    case K_BITMAP:
        out.bm.bmWidth = o->u.bitmap.width; out.bm.bmHeight = o->u.bitmap.height;
        out.bm.bmPlanes = 1; out.bm.bmBitsPixel = (uint16_t)o->u.bitmap.bits;
        out.bm.bmWidthBytes = ((o->u.bitmap.width * o->u.bitmap.bits + 15) / 16) * 2;
        n = sizeof(BITMAP); break;
    case K_PEN: out.pen = o->u.pen; n = sizeof(LOGPEN); break;
    case K_BRUSH: out.brush = o->u.brush; n = sizeof(LOGBRUSH); break;
    case K_FONT: out.font = o->u.font; n = sizeof(LOGFONTW); break;
    default: UNLOCK; return fail(ERROR_INVALID_HANDLE);
    }
    UNLOCK;
    if (!buf) return n;
    if (size < n) n = size < 0 ? 0 : size;
    memcpy(buf, &out, (size_t)n);
    return n;
}

API HRET CreateCompatibleDC(intptr_t hdc) { return new_dc(DC_MEMORY); }
API BOOL DeleteDC(intptr_t hdc) { return free_dc(hdc, 0); }

#define SCREEN_W 1920
#define SCREEN_H 1080
#define DPI 96
API int32_t GetDeviceCaps(intptr_t hdc, int32_t index)
{
    if (!hdc) return 0;
    switch (index) {
    case 0: return 0x4000;                                  /* DRIVERVERSION */
    case 2: return 1;                                       /* TECHNOLOGY: DT_RASDISPLAY */
    case 4: return SCREEN_W * 254 / (DPI * 10);             /* HORZSIZE, mm */
    case 6: return SCREEN_H * 254 / (DPI * 10);             /* VERTSIZE, mm */
    case 8: case 118: return SCREEN_W;                      /* HORZRES, DESKTOPHORZRES */
    case 10: case 117: return SCREEN_H;                     /* VERTRES, DESKTOPVERTRES */
    case 12: return 32;                                     /* BITSPIXEL */
    case 14: return 1;                                      /* PLANES */
    case 16: case 18: case 24: return -1;                   /* NUMBRUSHES, NUMPENS, NUMCOLORS */
    case 40: case 42: return 36;                            /* ASPECTX, ASPECTY */
    case 44: return 51;                                     /* ASPECTXY */
    case 88: case 90: return DPI;                           /* LOGPIXELSX, LOGPIXELSY */
    case 116: return 60;                                    /* VREFRESH */
    default: return 0;
    }
}

/* ---- gdi32: DC state ---------------------------------------------------------------------------------- */

API int32_t SetBkMode(intptr_t hdc, int32_t mode) SWAP_DC_FIELD(hdc, bkmode, mode)
API int32_t SetBkColor(intptr_t hdc, int32_t color) SWAP_DC_FIELD(hdc, bkcolor, color)
API int32_t SetTextColor(intptr_t hdc, int32_t color) SWAP_DC_FIELD(hdc, textcolor, color)
API int32_t SetTextAlign(intptr_t hdc, int32_t align) SWAP_DC_FIELD(hdc, textalign, align)
API int32_t SetROP2(intptr_t hdc, int32_t rop) SWAP_DC_FIELD(hdc, rop2, rop)
API int32_t SetStretchBltMode(intptr_t hdc, int32_t mode) SWAP_DC_FIELD(hdc, stretchmode, mode)
API int32_t SetDCPenColor(intptr_t hdc, int32_t color) SWAP_DC_FIELD(hdc, dcpen, color)
API int32_t SetDCBrushColor(intptr_t hdc, int32_t color) SWAP_DC_FIELD(hdc, dcbrush, color)

API BOOL MoveToEx(intptr_t hdc, int32_t x, int32_t y, POINT *old)
{
    WITH_DC(hdc, dc, 0)
    if (old) *old = dc->pos;
    dc->pos.x = x; dc->pos.y = y;
    UNLOCK;
    return 1;
}

API BOOL SetViewportOrgEx(intptr_t hdc, int32_t x, int32_t y, POINT *old)
{
    WITH_DC(hdc, dc, 0)
    if (old) *old = dc->vporg;
    dc->vporg.x = x; dc->vporg.y = y;
    UNLOCK;
    return 1;
}

/* ---- gdi32, msimg32, user32: drawing (nothing is drawn) ------------------------------------------------ */

static BOOL move_pen(intptr_t hdc, int set, int32_t x, int32_t y)
{
    WITH_DC(hdc, dc, 0)
    if (set) { dc->pos.x = x; dc->pos.y = y; }
    UNLOCK;
    return 1;
}
#define DRAW(hdc) return move_pen(hdc, 0, 0, 0)

API BOOL LineTo(intptr_t hdc, int32_t x, int32_t y) { return move_pen(hdc, 1, x, y); }
API BOOL PolylineTo(intptr_t hdc, const POINT *pts, int32_t n)
{
    if (!pts || n <= 0) return fail(ERROR_INVALID_PARAMETER);
    return move_pen(hdc, 1, pts[n - 1].x, pts[n - 1].y);
}
API BOOL PolyBezierTo(intptr_t hdc, const POINT *pts, int32_t n)
{
    if (!pts || n <= 0 || n % 3) return fail(ERROR_INVALID_PARAMETER);
    return move_pen(hdc, 1, pts[n - 1].x, pts[n - 1].y);
}
API BOOL AngleArc(intptr_t hdc, int32_t x, int32_t y, uint32_t radius, float start, float sweep) { DRAW(hdc); }
API BOOL Arc(intptr_t hdc, int32_t x1, int32_t y1, int32_t x2, int32_t y2, int32_t x3, int32_t y3, int32_t x4, int32_t y4) { DRAW(hdc); }
API BOOL Ellipse(intptr_t hdc, int32_t l, int32_t t, int32_t r, int32_t b) { DRAW(hdc); }
API BOOL Rectangle(intptr_t hdc, int32_t l, int32_t t, int32_t r, int32_t b) { DRAW(hdc); }
API BOOL Polyline(intptr_t hdc, const POINT *pts, int32_t n) { if (n < 2) return fail(ERROR_INVALID_PARAMETER); DRAW(hdc); }
API BOOL Polygon(intptr_t hdc, const POINT *pts, int32_t n) { if (n < 2) return fail(ERROR_INVALID_PARAMETER); DRAW(hdc); }
API BOOL PolyBezier(intptr_t hdc, const POINT *pts, int32_t n) { if (n < 4 || n % 3 != 1) return fail(ERROR_INVALID_PARAMETER); DRAW(hdc); }
API BOOL PolyPolyline(intptr_t hdc, const POINT *pts, const uint32_t *counts, int32_t n) { DRAW(hdc); }
API BOOL FillRgn(intptr_t hdc, H rgn, H brush) { if (!get(rgn, K_REGION) || !get(brush, K_BRUSH)) return fail(ERROR_INVALID_HANDLE); DRAW(hdc); }
API int32_t FillRect(intptr_t hdc, const RECT *r, H brush) { DRAW(hdc); }
API BOOL BitBlt(intptr_t dst, int32_t x, int32_t y, int32_t w, int32_t h, intptr_t src, int32_t sx, int32_t sy, int32_t rop) { DRAW(dst); }
API BOOL StretchBlt(intptr_t dst, int32_t x, int32_t y, int32_t w, int32_t h, intptr_t src, int32_t sx, int32_t sy, int32_t sw, int32_t sh, int32_t rop) { DRAW(dst); }
API BOOL MaskBlt(intptr_t dst, int32_t x, int32_t y, int32_t w, int32_t h, intptr_t src, int32_t sx, int32_t sy, H mask, int32_t mx, int32_t my, int32_t rop) { DRAW(dst); }
API BOOL AlphaBlend(intptr_t dst, int32_t x, int32_t y, int32_t w, int32_t h, intptr_t src, int32_t sx, int32_t sy, int32_t sw, int32_t sh, uint32_t blend) { DRAW(dst); }
API BOOL TransparentBlt(intptr_t dst, int32_t x, int32_t y, int32_t w, int32_t h, intptr_t src, int32_t sx, int32_t sy, int32_t sw, int32_t sh, uint32_t transparent) { DRAW(dst); }
API BOOL GradientFill(intptr_t hdc, const void *vertices, uint32_t nv, const void *mesh, uint32_t nm, uint32_t mode) { DRAW(hdc); }
API int32_t SetDIBitsToDevice(intptr_t hdc, int32_t x, int32_t y, uint32_t w, uint32_t h, int32_t sx, int32_t sy, uint32_t start, uint32_t lines, const void *bits, const void *bmi, uint32_t usage)
{
    return move_pen(hdc, 0, 0, 0) ? (int32_t)lines : 0;
}

/* Nothing is drawn, so a pixel reads as the black of a fresh bitmap inside the selected bitmap, and as
   CLR_INVALID outside it. */
API uint32_t GetPixel(intptr_t hdc, int32_t x, int32_t y)
{
    OBJ *bm;
    uint32_t c = 0xFFFFFFFF;
    WITH_DC(hdc, dc, 0xFFFFFFFF)
    bm = get(dc->bitmap, K_BITMAP);
    if (dc->dckind == DC_FOREIGN || (bm && x >= 0 && y >= 0 && x < bm->u.bitmap.width && y < bm->u.bitmap.height)) c = 0;
    UNLOCK;
    return c;
}
API uint32_t SetPixel(intptr_t hdc, int32_t x, int32_t y, uint32_t color) { return move_pen(hdc, 0, 0, 0) ? color : 0xFFFFFFFF; }
API BOOL SetPixelV(intptr_t hdc, int32_t x, int32_t y, uint32_t color) { DRAW(hdc); }

/* Text is measured with the selected font: a line is |lfHeight| pixels high (16 when 0), a character
   lfWidth wide (half the height when 0), an East Asian character as wide as the line is high. */
API int32_t DrawText(intptr_t hdc, const char *text, int32_t count, RECT *r, uint32_t format)
{
    OBJ *font;
    int32_t h = 16, cw, width = 0, widest = 0, lines = 1;
    const unsigned char *s = (const unsigned char *)text;
    WITH_DC(hdc, dc, 0)
    font = get(dc->font, K_FONT);
    if (font && font->u.font.lfHeight) h = font->u.font.lfHeight < 0 ? -font->u.font.lfHeight : font->u.font.lfHeight;
    cw = font && font->u.font.lfWidth > 0 ? font->u.font.lfWidth : (h + 1) / 2;
    UNLOCK;
    if (!r) return fail(ERROR_INVALID_PARAMETER);
    for (; s && *s && count != 0; count--) {
        uint32_t cp = *s++;
        if (cp >= 0xC0) {                                   /* decode the UTF-8 sequence */
            int more = cp >= 0xF0 ? 3 : cp >= 0xE0 ? 2 : 1;
            cp &= 0x3F >> more;
            while (more-- && (*s & 0xC0) == 0x80) cp = cp << 6 | (*s++ & 0x3F);
        }
        if (cp == '\n' && !(format & 0x20)) { lines++; width = 0; continue; } /* DT_SINGLELINE */
        if (cp == '\r') continue;
        width += cp >= 0x1100 ? h : cw;
        if (width > widest) widest = width;
    }
    if (format & 0x400) { r->right = r->left + widest; r->bottom = r->top + lines * h; } /* DT_CALCRECT */
    return lines * h;
}

/* ---- user32 ---------------------------------------------------------------------------------------------- */

API HRET GetDC(intptr_t hwnd) { return new_dc(DC_WINDOW); }
API HRET GetWindowDC(intptr_t hwnd) { return new_dc(DC_WINDOW); }
API int32_t ReleaseDC(intptr_t hwnd, intptr_t hdc)
{
    OBJ *o;
    LOCK;
    o = hdc > 0 && hdc < INT32_MAX ? get((H)hdc, K_DC) : NULL;
    if (!o || o->u.dc.dckind != DC_WINDOW) { UNLOCK; return 0; }
    drop((H)hdc);
    UNLOCK;
    return 1;
}

typedef struct { intptr_t hdc; BOOL fErase; RECT rcPaint; BOOL fRestore, fIncUpdate; uint8_t rgbReserved[32]; } PAINTSTRUCT;
API HRET BeginPaint(intptr_t hwnd, PAINTSTRUCT *ps)
{
    HRET h = new_dc(DC_PAINT);
    if (ps) { memset(ps, 0, sizeof *ps); ps->hdc = h; }
    return h;
}
API BOOL EndPaint(intptr_t hwnd, const PAINTSTRUCT *ps) { if (ps) free_dc(ps->hdc, DC_PAINT); return 1; }
API BOOL ValidateRect(intptr_t hwnd, const RECT *r) { return 1; }

/* Mono's windows are not Win32 windows: their geometry is not known here, so it reads as empty. */
API BOOL GetWindowRect(intptr_t hwnd, RECT *r) { if (!r) return fail(ERROR_INVALID_PARAMETER); memset(r, 0, sizeof *r); return 1; }
API BOOL GetClientRect(intptr_t hwnd, RECT *r) { return GetWindowRect(hwnd, r); }
API BOOL GetComboBoxInfo(intptr_t hwnd, void *info)
{
    if (!info || *(int32_t *)info < 52) return fail(ERROR_INVALID_PARAMETER);
    memset((char *)info + 4, 0, (size_t)*(int32_t *)info - 4);
    return 1;
}
API BOOL OffsetRect(RECT *r, int32_t dx, int32_t dy)
{
    if (!r) return 0;
    r->left += dx; r->right += dx; r->top += dy; r->bottom += dy;
    return 1;
}
/* The frame a style adds: caption 23 px, sizing border 8, thin border 1, menu bar 20. */
API BOOL AdjustWindowRectEx(RECT *r, uint32_t style, BOOL menu, uint32_t exstyle)
{
    int b = 0;
    if (!r) return fail(ERROR_INVALID_PARAMETER);
    if (style & 0x00040000) b = 8;                          /* WS_THICKFRAME */
    else if (style & 0x00C00000 || style & 0x00800000 || exstyle & 0x00000001) b = 1; /* WS_CAPTION, WS_BORDER, WS_EX_DLGMODALFRAME */
    if (exstyle & 0x00000200) b += 2;                        /* WS_EX_CLIENTEDGE */
    r->left -= b; r->right += b; r->top -= b; r->bottom += b;
    if ((style & 0x00C00000) == 0x00C00000) r->top -= 23;
    if (menu) r->top -= 20;
    return 1;
}

/* Messages and SetParent for this process's own windows. Mono's windows are not Win32 windows, so the
 * managed side (stubs/win32/Win32Windows.cs, in Parts) registers a handler when Parts loads; it hands a
 * message to the window's WndProc (sent: on the window's thread, returning its result; posted: queued on
 * that thread) and moves a child window into a new parent. Until it is registered, and for a handle that
 * is no window of this process, a sent message is not handled (0) and a posted one is queued nowhere. */
enum { TO_SEND, TO_POST, TO_PARENT };
typedef void (*WINDOWS)(int32_t how, intptr_t hwnd, int32_t msg, intptr_t wparam, intptr_t lparam, intptr_t *result);
static WINDOWS windows;
API void Win32StubWindows(WINDOWS handler) { windows = handler; }
API intptr_t SendMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    intptr_t result = 0;
    if (windows) windows(TO_SEND, hwnd, (int32_t)msg, wparam, lparam, &result);
    return result;
}
API BOOL PostMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    intptr_t result = 0;
    if (windows) windows(TO_POST, hwnd, (int32_t)msg, wparam, lparam, &result);
    return 1;
}
API HRET FindWindow(const char *cls, const char *title) { return 0; }
API BOOL SetWindowPos(intptr_t hwnd, intptr_t after, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags) { return 1; }
API BOOL ShowWindow(intptr_t hwnd, int32_t cmd) { return 1; }
API BOOL EnableWindow(intptr_t hwnd, BOOL enable) { return 0; }
API BOOL ReleaseCapture(void) { return 1; }
API BOOL HideCaret(intptr_t hwnd) { return 1; }

/* A window's parent and its window longs as this library was told them. */
typedef struct wlong { intptr_t hwnd; int32_t index; intptr_t value; struct wlong *next; } WLONG;
static WLONG *wlongs;
static intptr_t swap_long(intptr_t hwnd, int32_t index, int set, intptr_t value)
{
    WLONG *w;
    intptr_t old;
    LOCK;
    for (w = wlongs; w && !(w->hwnd == hwnd && w->index == index); w = w->next);
    if (!w && set) { w = calloc(1, sizeof *w); w->hwnd = hwnd; w->index = index; w->next = wlongs; wlongs = w; }
    old = w ? w->value : 0;
    if (set) w->value = value;
    UNLOCK;
    return old;
}
#define PARENT_INDEX (-0x7fffffff)
API intptr_t SetParent(intptr_t child, intptr_t parent)
{
    intptr_t result = 0;
    if (!child) return fail(ERROR_INVALID_HANDLE);
    if (windows) windows(TO_PARENT, child, 0, parent, 0, &result);
    return swap_long(child, PARENT_INDEX, 1, parent);
}
API intptr_t SetWindowLong(intptr_t hwnd, int32_t index, intptr_t value) { return swap_long(hwnd, index, 1, value); }
API intptr_t SetWindowLongPtr(intptr_t hwnd, int32_t index, intptr_t value) { return swap_long(hwnd, index, 1, value); }
API int32_t GetWindowLong(intptr_t hwnd, int32_t index) { return (int32_t)swap_long(hwnd, index, 0, 0); }
typedef intptr_t (*WNDPROC)(intptr_t, int32_t, intptr_t, intptr_t);
API intptr_t DefWindowProc(intptr_t hwnd, int32_t msg, intptr_t wparam, intptr_t lparam) { return 0; }
API intptr_t CallWindowProc(intptr_t proc, intptr_t hwnd, int32_t msg, intptr_t wparam, intptr_t lparam)
{
    return proc ? ((WNDPROC)proc)(hwnd, msg, wparam, lparam) : DefWindowProc(hwnd, msg, wparam, lparam);
}

/* Hot keys: registered per window and id, refused twice, as Windows does; no key ever arrives. */
typedef struct hotkey { intptr_t hwnd; int32_t id; struct hotkey *next; } HOTKEY;
static HOTKEY *hotkeys;
API BOOL RegisterHotKey(intptr_t hwnd, int32_t id, uint32_t modifiers, uint32_t vk)
{
    HOTKEY *k;
    LOCK;
    for (k = hotkeys; k; k = k->next) if (k->hwnd == hwnd && k->id == id) { UNLOCK; return fail(ERROR_HOTKEY_ALREADY_REGISTERED); }
    k = calloc(1, sizeof *k); k->hwnd = hwnd; k->id = id; k->next = hotkeys; hotkeys = k;
    UNLOCK;
    return 1;
}
API BOOL UnregisterHotKey(intptr_t hwnd, int32_t id)
{
    HOTKEY **p;
    LOCK;
    for (p = &hotkeys; *p; p = &(*p)->next)
        if ((*p)->hwnd == hwnd && (*p)->id == id) { HOTKEY *k = *p; *p = k->next; free(k); UNLOCK; return 1; }
    UNLOCK;
    return fail(ERROR_HOTKEY_NOT_REGISTERED);
}

/* Windows' default system colours (COLORREF, 0x00BBGGRR); SetSysColors changes them for this process. */
#define C(rgb) ((((rgb) >> 16) & 0xFF) | ((rgb) & 0xFF00) | (((rgb) & 0xFF) << 16))
static uint32_t sys_colors[31] = {
    C(0xC8C8C8), C(0x000000), C(0x99B4D1), C(0xBFCDDB), C(0xF0F0F0), C(0xFFFFFF), C(0x646464), C(0x000000),
    C(0x000000), C(0x000000), C(0xB4B4B4), C(0xF4F7FC), C(0xABABAB), C(0x3399FF), C(0xFFFFFF), C(0xF0F0F0),
    C(0xA0A0A0), C(0x6D6D6D), C(0x000000), C(0x434E54), C(0xFFFFFF), C(0x696969), C(0xE3E3E3), C(0x000000),
    C(0xFFFFE1), C(0x000000), C(0x0066CC), C(0xB9D1EA), C(0xD7E4F2), C(0x3399FF), C(0xF0F0F0) };
API uint32_t GetSysColor(int32_t index) { return index >= 0 && index < 31 ? sys_colors[index] : 0; }
API BOOL SetSysColors(int32_t n, const int32_t *elements, const uint32_t *colors)
{
    int i;
    if (n < 0 || (n && (!elements || !colors))) return fail(ERROR_INVALID_PARAMETER);
    for (i = 0; i < n; i++) if (elements[i] >= 0 && elements[i] < 31) sys_colors[elements[i]] = colors[i];
    return 1;
}

/* SPI_GETWORKAREA gives the screen less a 40 px task bar; other settings are taken and left as they are. */
API BOOL SystemParametersInfo(uint32_t action, uint32_t param, void *value, uint32_t winini)
{
    if (action == 0x30 && value) { RECT r = { 0, 0, SCREEN_W, SCREEN_H - 40 }; memcpy(value, &r, sizeof r); }
    return 1;
}

static H a_cursor;
API HRET SetCursor(H cursor) { H old; LOCK; old = a_cursor; a_cursor = cursor; UNLOCK; return old; }
API BOOL DestroyCursor(H cursor) { BOOL ok; LOCK; ok = get(cursor, K_CURSOR) != NULL; if (ok) drop(cursor); UNLOCK; return ok ? 1 : fail(ERROR_INVALID_HANDLE); }
API BOOL DestroyIcon(intptr_t icon) { return 1; }

/* Only the machine could be shut down or logged off; this changes nothing and says so. */
API BOOL ExitWindowsEx(uint32_t flags, uint32_t reason) { return fail(ERROR_PRIVILEGE_NOT_HELD); }

/* ---- comctl32, shell32: no icons are extracted from Windows resources here ---------------------------- */

API intptr_t ImageList_GetIcon(intptr_t himl, int32_t i, uint32_t flags) { return fail(ERROR_INVALID_PARAMETER); }
API BOOL ImageList_DrawEx(intptr_t himl, int32_t i, intptr_t hdc, int32_t x, int32_t y, int32_t dx, int32_t dy, uint32_t bk, uint32_t fg, uint32_t style) { DRAW(hdc); }
API uint32_t ExtractIconEx(const char *file, int32_t index, intptr_t *large, intptr_t *small, uint32_t n) { return 0; }

/* ---- imm32, winmm, wininet ----------------------------------------------------------------------------- */

API HRET ImmGetContext(intptr_t hwnd)
{
    static H imc;
    LOCK;
    if (!imc) imc = make(K_IMC);
    UNLOCK;
    return hwnd ? imc : 0;
}
API BOOL ImmSetOpenStatus(H himc, BOOL open) { return get(himc, K_IMC) ? 1 : fail(ERROR_INVALID_HANDLE); }
API BOOL ImmSetConversionStatus(H himc, uint32_t conversion, uint32_t sentence) { return ImmSetOpenStatus(himc, 1); }

API BOOL PlaySound(const void *sound, intptr_t module, uint32_t flags) { return 1; }
API uint32_t waveOutSetVolume(intptr_t device, uint32_t volume) { return 0; }   /* MMSYSERR_NOERROR */

/* Connected when an interface other than loopback is up (INTERNET_CONNECTION_LAN), else offline. */
API BOOL InternetGetConnectedState(uint32_t *flags, uint32_t reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;
    if (getifaddrs(&list) == 0) {
        for (i = list; i; i = i->ifa_next)
            if (i->ifa_addr && (i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK)) up = 1;
        freeifaddrs(list);
    }
    if (flags) *flags = up ? 0x02 : 0x20;
    return up;
}

/* ---- advapi32: this process holds no privilege to shut the machine down ------------------------------- */

API BOOL OpenProcessToken(intptr_t process, uint32_t access, intptr_t *token)
{
    if (!token) return fail(ERROR_INVALID_PARAMETER);
    LOCK; *token = make(K_TOKEN); UNLOCK;
    return 1;
}
API BOOL LookupPrivilegeValue(const char *system, const char *name, int64_t *luid)
{
    static const char *names[] = { "SeShutdownPrivilege", "SeSystemtimePrivilege", "SeTimeZonePrivilege" };
    static const int64_t values[] = { 19, 12, 34 };
    int i;
    for (i = 0; i < 3; i++) if (name && !strcasecmp(name, names[i])) { if (luid) *luid = values[i]; return 1; }
    return fail(ERROR_NO_SUCH_PRIVILEGE);
}
/* As on Windows for a user without the privilege: the call succeeds and ERROR_NOT_ALL_ASSIGNED says why. */
API BOOL AdjustTokenPrivileges(intptr_t token, BOOL disable_all, const void *state, uint32_t len, void *prev, uint32_t *prev_len)
{
    if (!get((H)token, K_TOKEN)) return fail(ERROR_INVALID_HANDLE);
    fail(ERROR_NOT_ALL_ASSIGNED);
    return 1;
}

/* ---- kernel32: time -------------------------------------------------------------------------------------- */

static void to_systemtime(const struct tm *t, long ms, SYSTEMTIME *st)
{
    st->wYear = (uint16_t)(t->tm_year + 1900); st->wMonth = (uint16_t)(t->tm_mon + 1); st->wDayOfWeek = (uint16_t)t->tm_wday;
    st->wDay = (uint16_t)t->tm_mday; st->wHour = (uint16_t)t->tm_hour; st->wMinute = (uint16_t)t->tm_min;
    st->wSecond = (uint16_t)t->tm_sec; st->wMilliseconds = (uint16_t)ms;
}
API void GetSystemTime(SYSTEMTIME *st)
{
    struct timespec ts;
    struct tm t;
    if (!st) return;
    clock_gettime(CLOCK_REALTIME, &ts);
    gmtime_r(&ts.tv_sec, &t);
    to_systemtime(&t, ts.tv_nsec / 1000000, st);
}
API BOOL SetSystemTime(const SYSTEMTIME *st) { return fail(ERROR_PRIVILEGE_NOT_HELD); }
API BOOL SetLocalTime(const SYSTEMTIME *st) { return fail(ERROR_PRIVILEGE_NOT_HELD); }
API BOOL SetTimeZoneInformation(const TIME_ZONE_INFORMATION *tz) { return fail(ERROR_PRIVILEGE_NOT_HELD); }

/* The zone's biases are read off this year's January and July; the change dates are not worked out. */
API uint32_t GetTimeZoneInformation(TIME_ZONE_INFORMATION *tz)
{
    time_t now = time(NULL);
    struct tm t, jan, jul;
    int32_t std_off, dst_off, i;
    if (!tz) return 0xFFFFFFFF;
    tzset();
    localtime_r(&now, &t);
    jan = t; jan.tm_mon = 0; jan.tm_mday = 1; jan.tm_isdst = -1;
    jul = t; jul.tm_mon = 6; jul.tm_mday = 1; jul.tm_isdst = -1;
    mktime(&jan); mktime(&jul);
    std_off = (int32_t)(jan.tm_gmtoff < jul.tm_gmtoff ? jan.tm_gmtoff : jul.tm_gmtoff);
    dst_off = (int32_t)(jan.tm_gmtoff < jul.tm_gmtoff ? jul.tm_gmtoff : jan.tm_gmtoff);
    memset(tz, 0, sizeof *tz);
    tz->Bias = -std_off / 60;
    tz->DaylightBias = -(dst_off - std_off) / 60;
    for (i = 0; i < 31 && tzname[0][i]; i++) tz->StandardName[i] = (WCHAR)(unsigned char)tzname[0][i];
    for (i = 0; i < 31 && tzname[1][i]; i++) tz->DaylightName[i] = (WCHAR)(unsigned char)tzname[1][i];
    if (std_off == dst_off) return 0;                       /* TIME_ZONE_ID_UNKNOWN */
    return t.tm_isdst > 0 ? 2 : 1;                          /* DAYLIGHT, STANDARD */
}

API void Sleep(uint32_t ms)
{
    struct timespec ts = { ms / 1000, (long)(ms % 1000) * 1000000L };
    while (nanosleep(&ts, &ts) == -1 && errno == EINTR);
}

/* ---- kernel32: files, events, mappings ------------------------------------------------------------------ */

/* A Windows path as this machine has it: "\" as "/", and a drive letter dropped (like MONO_IOMAP=all). */
static char *native_path(const char *path)
{
    char *p, *s;
    if (!path) return NULL;
    if (((path[0] | 0x20) >= 'a' && (path[0] | 0x20) <= 'z') && path[1] == ':') path += 2;
    p = strdup(path);
    for (s = p; *s; s++) if (*s == '\\') *s = '/';
    return p;
}

API HRET CreateFile(const char *name, uint32_t access, uint32_t share, intptr_t sa, uint32_t disposition, uint32_t flags, intptr_t templ)
{
    static const int creation[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    int mode, fd;
    char *path;
    H h;
    if (!name || disposition < 1 || disposition > 5) { fail(ERROR_INVALID_PARAMETER); return -1; }
    mode = (access & 0x80000000 || access & 0x10000000) && (access & 0x40000000 || access & 0x10000000) ? O_RDWR
         : access & 0x40000000 ? O_WRONLY : O_RDONLY;
    path = native_path(name);
    fd = open(path, mode | creation[disposition] | O_CLOEXEC, 0666);
    free(path);
    if (fd < 0) { fail_errno(); return -1; }                /* INVALID_HANDLE_VALUE */
    LOCK; h = make(K_FILE); get(h, 0)->u.fd = fd; UNLOCK;
    return h;
}

static int fd_of(H h)
{
    OBJ *o;
    int fd = -1;
    LOCK;
    if ((o = get(h, K_FILE))) fd = o->u.fd;
    UNLOCK;
    if (fd < 0) fail(ERROR_INVALID_HANDLE);
    return fd;
}

/* Reads and writes finish before they return; an OVERLAPPED gets the count where GetOverlappedResult
   finds it. */
API BOOL ReadFile(H h, void *buf, uint32_t n, uint32_t *done, OVERLAPPED *ov)
{
    int fd = fd_of(h);
    ssize_t r;
    if (fd < 0) return 0;
    r = ov ? pread(fd, buf, n, (off_t)ov->Offset | (off_t)ov->OffsetHigh << 32) : read(fd, buf, n);
    if (r < 0) return fail_errno();
    if (done) *done = (uint32_t)r;
    if (ov) { ov->Internal = 0; ov->InternalHigh = (uint32_t)r; }
    return 1;
}
API BOOL WriteFile(H h, const void *buf, uint32_t n, uint32_t *done, OVERLAPPED *ov)
{
    int fd = fd_of(h);
    ssize_t r;
    if (fd < 0) return 0;
    /* A device that can't seek (a pipe, a printer) takes the bytes in order: Windows ignores the offset for it. */
    r = ov && lseek(fd, 0, SEEK_CUR) >= 0 ? pwrite(fd, buf, n, (off_t)ov->Offset | (off_t)ov->OffsetHigh << 32) : write(fd, buf, n);
    if (r < 0) return fail_errno();
    if (done) *done = (uint32_t)r;
    if (ov) { ov->Internal = 0; ov->InternalHigh = (uint32_t)r; }
    return 1;
}
API BOOL GetOverlappedResult(H h, const OVERLAPPED *ov, uint32_t *done, BOOL wait)
{
    if (!ov) return fail(ERROR_INVALID_PARAMETER);
    if (done) *done = ov->InternalHigh;
    return 1;
}
API uint32_t GetFileSize(H h, uint32_t *high)
{
    struct stat st;
    int fd = fd_of(h);
    if (fd < 0 || fstat(fd, &st) != 0) { if (fd >= 0) fail_errno(); return 0xFFFFFFFF; }
    if (high) *high = (uint32_t)((uint64_t)st.st_size >> 32);
    return (uint32_t)st.st_size;
}

API HRET CreateEvent(intptr_t sa, BOOL manual, BOOL initial, const char *name)
{
    H h;
    LOCK;
    h = make(K_EVENT);
    get(h, 0)->u.event.manual = manual; get(h, 0)->u.event.signalled = initial != 0;
    UNLOCK;
    return h;
}
static BOOL set_event(H h, int state)
{
    OBJ *o;
    LOCK;
    if (!(o = get(h, K_EVENT))) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
    o->u.event.signalled = state;
    pthread_cond_broadcast(&event_cond);
    UNLOCK;
    return 1;
}
API BOOL SetEvent(H h) { return set_event(h, 1); }
API BOOL ResetEvent(H h) { return set_event(h, 0); }

/* An event is waited for (an auto-reset one is reset by the wait); other objects are always signalled. */
API uint32_t WaitForSingleObject(H h, uint32_t ms)
{
    OBJ *o;
    struct timespec until;
    uint32_t result = 0;                                    /* WAIT_OBJECT_0 */
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += ms / 1000;
    until.tv_nsec += (long)(ms % 1000) * 1000000L;
    if (until.tv_nsec >= 1000000000L) { until.tv_sec++; until.tv_nsec -= 1000000000L; }
    LOCK;
    while ((o = get(h, 0)) && o->kind == K_EVENT && !o->u.event.signalled) {
        if (ms == 0xFFFFFFFF) pthread_cond_wait(&event_cond, &lock);
        else if (pthread_cond_timedwait(&event_cond, &lock, &until) == ETIMEDOUT) { result = 0x102; break; } /* WAIT_TIMEOUT */
    }
    if (!o) { result = 0xFFFFFFFF; fail(ERROR_INVALID_HANDLE); }
    else if (result == 0 && o->kind == K_EVENT && !o->u.event.manual) o->u.event.signalled = 0;
    UNLOCK;
    return result;
}

/* A named mapping is shared inside this process; a second create of the name gives the same object back
   with ERROR_ALREADY_EXISTS. Handle -1 maps memory, any other a file. */
API HRET CreateFileMapping(H file, uint32_t sa, uint32_t protect, uint32_t size_high, uint32_t size_low, const char *name)
{
    OBJ *o;
    int i, fd = -1;
    H h;
    size_t size = (size_t)size_high << 32 | size_low;
    LOCK;
    for (i = 0; name && *name && i < nobjs; i++)
        if (objs[i].kind == K_MAPPING && !strncmp(objs[i].u.mapping.name, name, sizeof objs[i].u.mapping.name - 1)) {
            UNLOCK; fail(ERROR_ALREADY_EXISTS); return HBASE + i;
        }
    if (file != -1) {
        struct stat st;
        if (!(o = get(file, K_FILE))) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
        fd = dup(o->u.fd);
        if (fstat(fd, &st) == 0 && size > (size_t)st.st_size && ftruncate(fd, (off_t)size) != 0) { close(fd); UNLOCK; return fail_errno(); }
        if (!size && fstat(fd, &st) == 0) size = (size_t)st.st_size;
    }
    if (!size) { if (fd >= 0) close(fd); UNLOCK; return fail(ERROR_INVALID_PARAMETER); }
    h = make(K_MAPPING); o = get(h, 0);
    o->u.mapping.fd = fd; o->u.mapping.size = size;
    if (name) strncpy(o->u.mapping.name, name, sizeof o->u.mapping.name - 1);
    if (fd < 0) {                                           /* memory shared by the views of this mapping */
        o->u.mapping.fd = memfd_create("mapping", MFD_CLOEXEC);
        if (o->u.mapping.fd < 0 || ftruncate(o->u.mapping.fd, (off_t)size) != 0) { drop(h); UNLOCK; return fail_errno(); }
    }
    last_error = 0;
    UNLOCK;
    return h;
}

typedef struct view { void *addr; size_t len; struct view *next; } VIEW;
static VIEW *views;
API void *MapViewOfFile(H mapping, uint32_t access, uint32_t off_high, uint32_t off_low, uint32_t n)
{
    OBJ *o;
    off_t off = (off_t)off_high << 32 | off_low;
    void *p;
    VIEW *v;
    int fd;
    size_t len;
    LOCK;
    if (!(o = get(mapping, K_MAPPING))) { UNLOCK; fail(ERROR_INVALID_HANDLE); return NULL; }
    fd = o->u.mapping.fd;
    len = n ? n : o->u.mapping.size - (size_t)off;
    p = mmap(NULL, len, (access & 2) || (access & 0xF001F) == 0xF001F ? PROT_READ | PROT_WRITE : PROT_READ, MAP_SHARED, fd, off);
    if (p == MAP_FAILED) { UNLOCK; fail_errno(); return NULL; }
    v = malloc(sizeof *v); v->addr = p; v->len = len; v->next = views; views = v;
    UNLOCK;
    return p;
}
API BOOL UnmapViewOfFile(void *addr)
{
    VIEW **p;
    LOCK;
    for (p = &views; *p; p = &(*p)->next)
        if ((*p)->addr == addr) { VIEW *v = *p; *p = v->next; munmap(v->addr, v->len); free(v); UNLOCK; return 1; }
    UNLOCK;
    return fail(ERROR_INVALID_PARAMETER);
}
API BOOL FlushViewOfFile(void *addr, uint32_t n)
{
    VIEW *v;
    BOOL ok = 0;
    LOCK;
    for (v = views; v; v = v->next)
        if ((char *)addr >= (char *)v->addr && (char *)addr < (char *)v->addr + v->len) {
            size_t start = (size_t)((char *)addr - (char *)v->addr) & ~(size_t)(getpagesize() - 1);
            ok = msync((char *)v->addr + start, n ? n + ((size_t)((char *)addr - (char *)v->addr) - start) : v->len - start, MS_SYNC) == 0;
            break;
        }
    UNLOCK;
    return ok ? 1 : fail(ERROR_INVALID_PARAMETER);
}

API BOOL CloseHandle(H h)
{
    OBJ *o;
    LOCK;
    o = get(h, 0);
    if (!o || o->kind < K_FILE) { UNLOCK; return fail(ERROR_INVALID_HANDLE); }
    if (o->kind == K_FILE) close(o->u.fd);
    if (o->kind == K_MAPPING && o->u.mapping.fd >= 0) close(o->u.mapping.fd);
    drop(h);
    UNLOCK;
    return 1;
}

API uint32_t GetLastError(void) { return last_error; }

/* The serial-port calls take a file handle; no serial port is opened through CreateFile here, so they
   keep the settings they are given and report an idle port. */
static struct { int32_t baud; uint8_t size, parity, stop; } comm = { 9600, 8, 0, 0 };
API BOOL SetupComm(H h, uint32_t in, uint32_t out) { return fd_of(h) >= 0; }
API BOOL SetCommTimeouts(H h, const void *timeouts) { return fd_of(h) >= 0; }
API BOOL SetCommMask(H h, uint32_t mask) { return fd_of(h) >= 0; }
API BOOL PurgeComm(H h, uint32_t flags) { return fd_of(h) >= 0; }
API BOOL GetCommState(H h, uint8_t *dcb)
{
    if (fd_of(h) < 0 || !dcb) return 0;
    memset(dcb, 0, 28);
    *(int32_t *)dcb = 28; *(int32_t *)(dcb + 4) = comm.baud; *(uint32_t *)(dcb + 8) = 1; /* fBinary */
    dcb[18] = comm.size; dcb[19] = comm.parity; dcb[20] = comm.stop;
    return 1;
}
API BOOL SetCommState(H h, const uint8_t *dcb)
{
    if (fd_of(h) < 0 || !dcb) return 0;
    comm.baud = *(const int32_t *)(dcb + 4); comm.size = dcb[18]; comm.parity = dcb[19]; comm.stop = dcb[20];
    return 1;
}
API BOOL ClearCommError(H h, uint32_t *errors, uint32_t *stat)
{
    if (fd_of(h) < 0) return 0;
    if (errors) *errors = 0;
    if (stat) memset(stat, 0, 12);
    return 1;
}
API BOOL WaitCommEvent(H h, uint32_t *mask, OVERLAPPED *ov) { if (fd_of(h) < 0) return 0; if (mask) *mask = 0; return 1; }

/* The CRITICAL_SECTION the wrappers pass is too small for a mutex: its first field keeps the handle of one. */
static pthread_mutex_t *sections[256];
API void InitializeCriticalSection(int32_t *cs)
{
    int i;
    pthread_mutexattr_t attr;
    LOCK;
    for (i = 1; i < 256 && sections[i]; i++);
    if (i < 256) {
        sections[i] = malloc(sizeof(pthread_mutex_t));
        pthread_mutexattr_init(&attr);
        pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
        pthread_mutex_init(sections[i], &attr);
    }
    UNLOCK;
    cs[0] = i < 256 ? i : 0;
}
static pthread_mutex_t *section(const int32_t *cs) { return cs && cs[0] > 0 && cs[0] < 256 ? sections[cs[0]] : NULL; }
API void EnterCriticalSection(int32_t *cs) { if (section(cs)) pthread_mutex_lock(section(cs)); }
API void LeaveCriticalSection(int32_t *cs) { if (section(cs)) pthread_mutex_unlock(section(cs)); }
API void DeleteCriticalSection(int32_t *cs)
{
    pthread_mutex_t *m = section(cs);
    if (!m) return;
    LOCK;
    pthread_mutex_destroy(m); free(m); sections[cs[0]] = NULL; cs[0] = 0;
    UNLOCK;
}

/* ---- kernel32: process --------------------------------------------------------------------------------- */

API intptr_t GetCurrentProcess(void) { return -1; }
API BOOL TerminateProcess(intptr_t process, uint32_t code)
{
    if (process != -1 && process != (intptr_t)getpid()) return fail(ERROR_ACCESS_DENIED);
    _exit((int)code);
}
API uint32_t GetModuleFileName(intptr_t module, char *buf, uint32_t size)
{
    ssize_t n;
    if (!buf || !size) return 0;
    n = readlink("/proc/self/exe", buf, size - 1);
    if (n < 0) return fail_errno();
    buf[n] = 0;
    return (uint32_t)n;
}
/* Drive letters are dropped as MONO_IOMAP does, so "C:\" is this machine's root. */
API uint32_t GetDriveType(const char *root)
{
    struct stat st;
    char *path = native_path(root ? root : "/");
    int ok = stat(*path ? path : "/", &st) == 0 && S_ISDIR(st.st_mode);
    free(path);
    return ok ? 3 : 1;                                      /* DRIVE_FIXED : DRIVE_NO_ROOT_DIR */
}
API BOOL AllocConsole(void) { return 1; }                   /* the process already has its terminal */
API BOOL FreeConsole(void) { return 1; }

API HRET LoadCursorFromFile(const char *file)
{
    H h;
    char *path = native_path(file);
    int ok = path && access(path, R_OK) == 0;
    free(path);
    if (!ok) return fail(ERROR_FILE_NOT_FOUND);
    LOCK; h = make(K_CURSOR); UNLOCK;
    return h;
}

/* ---- kernel32: profile (.ini) files, read and written for real ----------------------------------------- */

static char *read_all(const char *file)
{
    char *path = native_path(file), *text = NULL;
    FILE *f = path ? fopen(path, "rb") : NULL;
    long n;
    free(path);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    text = calloc(1, (size_t)n + 1);
    if (fread(text, 1, (size_t)n, f) != (size_t)n) n = 0;
    fclose(f);
    text[n] = 0;
    return text;
}

/* Splits a line into its trimmed section name ("[name]") or key and value; returns 1 section, 2 key. */
static int parse_line(char *line, char **name, char **value)
{
    char *e;
    while (*line == ' ' || *line == '\t') line++;
    for (e = line + strlen(line); e > line && (e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t'); e--);
    *e = 0;
    if (*line == '[' && (e = strchr(line, ']'))) { *e = 0; *name = line + 1; return 1; }
    if (*line == ';' || !(e = strchr(line, '='))) return 0;
    *value = e + 1;
    while (**value == ' ' || **value == '\t') (*value)++;
    while (e > line && (e[-1] == ' ' || e[-1] == '\t')) e--;
    *e = 0;
    *name = line;
    return 2;
}

static int32_t put_list(char *out, int32_t size, int32_t used, const char *item)
{
    int32_t n = (int32_t)strlen(item) + 1;
    if (used + n + 1 > size) return used;
    memcpy(out + used, item, (size_t)n);
    return used + n;
}

/* A null section lists the sections, a null key the keys of the section, each ended by 0, the list by 00. */
API int32_t GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, int32_t size, const char *file)
{
    char *text = read_all(file), *line, *save = NULL, *name, *value;
    const char *found = NULL;
    int in = 0, kind;
    int32_t used = 0;
    if (!out || size <= 0) { free(text); return 0; }
    for (line = text ? strtok_r(text, "\n", &save) : NULL; line && !found; line = strtok_r(NULL, "\n", &save)) {
        kind = parse_line(line, &name, &value);
        if (kind == 1) { in = section && !strcasecmp(name, section); if (!section) used = put_list(out, size, used, name); }
        else if (kind == 2 && in) { if (!key) used = put_list(out, size, used, name); else if (!strcasecmp(name, key)) found = value; }
    }
    if (!section || !key) {
        out[used] = 0;
        if (used + 1 < size) out[used + 1] = 0;
        free(text);
        return used;
    }
    if (!found) found = def ? def : "";
    strncpy(out, found, (size_t)size - 1);
    out[size - 1] = 0;
    free(text);
    if (!text) fail(ERROR_FILE_NOT_FOUND);
    return (int32_t)strlen(out);
}

/* A null key removes the section, a null value the key; the file is written back whole. */
API long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *text = read_all(file), *line, *save = NULL, *name, *val, *copy, *path;
    int in = 0, done = 0, kind;
    FILE *f;
    if (!section) { free(text); return fail(ERROR_INVALID_PARAMETER); }
    path = native_path(file);
    f = fopen(path, "wb");
    free(path);
    if (!f) { free(text); return fail_errno(); }
    for (line = text ? strtok_r(text, "\n", &save) : NULL; line; line = strtok_r(NULL, "\n", &save)) {
        copy = strdup(line);
        kind = parse_line(copy, &name, &val);
        if (kind == 1) {
            if (in && !done && key && value) { fprintf(f, "%s=%s\r\n", key, value); done = 1; }
            in = !strcasecmp(name, section);
        }
        if (in && !key) { free(copy); continue; }
        if (in && kind == 2 && !strcasecmp(name, key)) {
            if (value && !done) fprintf(f, "%s=%s\r\n", name, value);
            done = 1;
        } else {
            fputs(line, f);
            fputs(line[0] && line[strlen(line) - 1] == '\r' ? "\n" : "\r\n", f);
        }
        free(copy);
    }
    if (!done && key && value) {
        if (!in) fprintf(f, "[%s]\r\n", section);
        fprintf(f, "%s=%s\r\n", key, value);
    }
    fclose(f);
    free(text);
    return 1;
}

/* ---- msvcrt: malloc and free under other names (the dllmap's dllentry), because the wrappers carry the
   address as a 32-bit uint: blocks are placed below 4 GB, or the call fails (0) ---------------------------- */

API uint32_t msvcrt_malloc(uint32_t size)
{
    static uintptr_t hint = 0x10000000;
    size_t len = ((size_t)size + 16 + 4095) & ~(size_t)4095;
    int tries;
    LOCK;
    for (tries = 0; tries < 64; tries++) {
        void *p = mmap((void *)hint, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        hint += len;
        if (hint > 0xF0000000u) hint = 0x10000000;
        if (p == MAP_FAILED) continue;
        if ((uintptr_t)p + len > 0xFFFFFFFFu) { munmap(p, len); continue; }
        *(size_t *)p = len;
        UNLOCK;
        return (uint32_t)(uintptr_t)p + 16;
    }
    UNLOCK;
    return 0;
}
API void msvcrt_free(uint32_t block)
{
    char *p;
    if (!block) return;
    p = (char *)(uintptr_t)block - 16;
    munmap(p, *(size_t *)p);
}

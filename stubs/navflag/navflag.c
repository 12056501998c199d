/*
 * Stand-in for NavFlag.dll, a vendor's native library that SurveyLib (SurveyLib.NavFlag) imports.
 * Mono maps "NavFlag.dll" to this library (libnavflag.so, beside Parts.dll) with the dllmap in
 * stubs/win32/win32stub.dllmap.
 *   - DrawNavMark, the renderer of the navigation-aid symbols, draws nothing (a plain stand-in);
 *   - ColorRGB makes a COLORREF (0x00BBGGRR);
 *   - GetWorkPositionA and GetBoatPositionA do the real work: they turn a lever arm on the ship by heading,
 *     pitch and roll (radians) into a plane position, and back.
 * Ship frame: X forward, Y starboard, H up. Plane: X north, Y east, H up. Heading turns clockwise from
 * north, pitch is positive bow up, roll positive port side down (SurveyLib.NavFlag passes its callers' roll
 * negated, so to them it is positive starboard down).
 */
#include <math.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { double X, Y, H; } XYH;
typedef struct { int32_t x, y; } POINT32;

EXPORT void DrawNavMark(void *hdc, uint32_t nID, POINT32 pt, int32_t color, double scale)
{
    (void)hdc; (void)nID; (void)pt; (void)color; (void)scale;
}

EXPORT int32_t ColorRGB(int32_t r, int32_t g, int32_t b)
{
    return (r & 0xFF) | ((g & 0xFF) << 8) | ((b & 0xFF) << 16);
}

/* The ship-frame vector (x, y, h) in the plane's axes. */
static XYH to_plane(double x, double y, double h, double head, double pitch, double roll)
{
    double starboard_down = -roll;
    double y1 = y * cos(starboard_down) + h * sin(starboard_down);
    double h1 = -y * sin(starboard_down) + h * cos(starboard_down);
    double x2 = x * cos(pitch) - h1 * sin(pitch);
    double h2 = x * sin(pitch) + h1 * cos(pitch);
    XYH r;
    r.X = x2 * cos(head) - y1 * sin(head);
    r.Y = x2 * sin(head) + y1 * cos(head);
    r.H = h2;
    return r;
}

/* The plane vector (x, y, h) in the ship's axes: to_plane undone. */
static XYH to_ship(double x, double y, double h, double head, double pitch, double roll)
{
    double starboard_down = -roll;
    double x2 = x * cos(head) + y * sin(head);
    double y1 = -x * sin(head) + y * cos(head);
    double xs = x2 * cos(pitch) + h * sin(pitch);
    double h1 = -x2 * sin(pitch) + h * cos(pitch);
    XYH r;
    r.X = xs;
    r.Y = y1 * cos(starboard_down) - h1 * sin(starboard_down);
    r.H = y1 * sin(starboard_down) + h1 * cos(starboard_down);
    return r;
}

/* Plane position of the point the lever arm (boatX, boatY, boatH) leads to from the plane position zero. */
EXPORT XYH GetWorkPositionA(double boatX, double boatY, double boatH, double zeroX, double zeroY, double zeroH,
                            double head, double pitch, double roll)
{
    XYH v = to_plane(boatX, boatY, boatH, head, pitch, roll);
    v.X += zeroX;
    v.Y += zeroY;
    v.H += zeroH;
    return v;
}

/* The lever arm in the ship's axes from the plane position zero to the plane position work. */
EXPORT XYH GetBoatPositionA(double workX, double workY, double workH, double zeroX, double zeroY, double zeroH,
                            double head, double pitch, double roll)
{
    return to_ship(workX - zeroX, workY - zeroY, workH - zeroH, head, pitch, roll);
}

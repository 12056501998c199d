/*
 * Stand-in for libALkplBathymetryTc_cbb, the native solver that DataProcess's SamplingClass hands each sounding for its
 * attitude correction; the library can't be had. It does the correction it is handed: the beam of the single-beam
 * transducer, pointing down in the transducer's frame, is turned by the transducer's mounting angles and then by
 * the vessel's pitch, roll and heading; the transducer itself lies at the lever arm from the GNSS antenna, turned
 * the same way. Within the beam's half width the first echo comes from straight below, so only the tilt beyond
 * that half width remains. The slant range along that direction gives the depth below the transducer and the
 * target's latitude, longitude and ellipsoidal height.
 *
 * Units are those the callers hand it: angles in degrees (pitch, roll, heading, the mounting angles, the beam's
 * half width), latitude and longitude in degrees, heights and distances in metres. The vessel frame is x forward,
 * y starboard, z down; the lever arm Lv_vg is the antenna's place from the transducer as forward, starboard and
 * up. Process returns 1 when it solved the sounding, 0 when the solver was not set up or the range is not
 * positive (then error_message says why).
 */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define API __attribute__((visibility("default")))
#define RAD (M_PI / 180.0)

typedef struct {
    void *ptr_processor;
    int32_t nbyte;
    char error_message[1024];
} kplBathymetryTc_t;

typedef struct {
    double mount[3];    /* pitch, roll, heading of the transducer in the vessel frame */
    double lever[3];    /* antenna from transducer: forward, starboard, up */
    double halfWidth;   /* the beam's half width */
    int optionSet;
} Processor;

static void fail(kplBathymetryTc_t *s, const char *why)
{
    strncpy(s->error_message, why, sizeof s->error_message - 1);
    s->error_message[sizeof s->error_message - 1] = 0;
}

/* r = Rz(heading) * Ry(pitch) * Rx(roll) * v, angles in degrees. */
static void rotate(const double *v, double pitch, double roll, double heading, double *r)
{
    double cp = cos(pitch * RAD), sp = sin(pitch * RAD), cr = cos(roll * RAD), sr = sin(roll * RAD);
    double ch = cos(heading * RAD), sh = sin(heading * RAD);
    double x = v[0], y = cr * v[1] - sr * v[2], z = sr * v[1] + cr * v[2];
    double x2 = cp * x + sp * z, z2 = -sp * x + cp * z;
    r[0] = ch * x2 - sh * y;
    r[1] = sh * x2 + ch * y;
    r[2] = z2;
}

API void kplBathymetryTc_InitSolver(kplBathymetryTc_t *solver)
{
    if (!solver) return;
    Processor *p = calloc(1, sizeof(Processor));
    solver->ptr_processor = p;
    solver->nbyte = p ? (int32_t)sizeof(Processor) : 0;
    solver->error_message[0] = 0;
}

API void kplBathymetryTc_InputOption(kplBathymetryTc_t *solver, const double *attPRY_v2b, const double *Lv_vg, double beamwidth)
{
    if (!solver || !solver->ptr_processor) return;
    Processor *p = solver->ptr_processor;
    for (int i = 0; i < 3; i++) {
        p->mount[i] = attPRY_v2b ? attPRY_v2b[i] : 0;
        p->lever[i] = Lv_vg ? Lv_vg[i] : 0;
    }
    p->halfWidth = fabs(beamwidth);
    p->optionSet = 1;
}

API int kplBathymetryTc_Process(kplBathymetryTc_t *solver, const double *gnss_blh, double pitch, double roll, double heading,
                                double meas, double *target_blh, double *depth)
{
    *depth = 0;
    if (!solver) return 0;
    Processor *p = solver->ptr_processor;
    if (!p || !p->optionSet) { fail(solver, "solver not initialized"); return 0; }
    if (!(meas > 0)) { fail(solver, "slant range not positive"); return 0; }

    /* The transducer from the antenna, in north, east, down. */
    double leverBody[3] = { p->lever[0], p->lever[1], -p->lever[2] }, lever[3];
    rotate(leverBody, pitch, roll, heading, lever);

    /* The beam: down in the transducer's frame, turned by the mounting and then by the attitude. */
    double down[3] = { 0, 0, 1 }, mounted[3], beam[3];
    rotate(down, p->mount[0], p->mount[1], p->mount[2], mounted);
    rotate(mounted, pitch, roll, heading, beam);
    double horizontal = hypot(beam[0], beam[1]);
    double tilt = atan2(horizontal, beam[2]) / RAD - p->halfWidth;
    if (tilt < 0) tilt = 0;
    double north = 0, east = 0;
    if (horizontal > 0) { north = beam[0] / horizontal; east = beam[1] / horizontal; }
    double dn = meas * sin(tilt * RAD) * north, de = meas * sin(tilt * RAD) * east, dd = meas * cos(tilt * RAD);

    /* North, east and down of the target from the antenna, onto the WGS84 ellipsoid. */
    double n = -lever[0] + dn, e = -lever[1] + de, d = -lever[2] + dd;
    double a = 6378137.0, e2 = 0.00669437999014, sb = sin(gnss_blh[0] * RAD);
    double w = sqrt(1 - e2 * sb * sb);
    double meridian = a * (1 - e2) / (w * w * w) + gnss_blh[2], normal = a / w + gnss_blh[2];
    target_blh[0] = gnss_blh[0] + n / meridian / RAD;
    target_blh[1] = gnss_blh[1] + e / (normal * cos(gnss_blh[0] * RAD)) / RAD;
    target_blh[2] = gnss_blh[2] - d;
    *depth = dd;
    return 1;
}

API void kplBathymetryTc_FreeSolver(kplBathymetryTc_t *solver)
{
    if (!solver) return;
    free(solver->ptr_processor);
    solver->ptr_processor = NULL;
    solver->nbyte = 0;
}

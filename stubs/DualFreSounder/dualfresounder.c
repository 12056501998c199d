/*
 * Stand-in for DualFreSounder, the sounder maker's native bottom-detection library of the dual-frequency
 * sounder (DFAutoControl's DFDataCalculate.DataExecute), which can't be had. It does the detection itself from the
 * samples it is given: per channel it turns the samples into amplitudes and depths, skips the blind zone,
 * looks for the bottom return inside the tracking gate around the last bottom (or after the blind zone
 * when there is none, or nothing in the gate) as the first sample that reaches the threshold share of the
 * strongest return there, and gives its depth; it keeps the 30-ping bottom history and a one-dimensional
 * Kalman filter of the bottom, whose prediction centres the next gate.
 *
 * Depths are in metres at the reference sound speed of 1500 m/s (the caller rescales them and gives the
 * blind zones in the same units): sample i of n lies at i * range / n * 1500 / sound speed.
 * The structs match DFSounderParam's SignalInfo, SysSettings, DFAutoControls and KalmanParam1D.
 */
#include <stdint.h>
#include <string.h>
#include <math.h>

#define API __attribute__((visibility("default")))
#define HISTORY 30

typedef struct {
    uint32_t HighFreq, LowFreq, HighPulseWidth, LowPulseWidth, LenHighSignal, LenLowSignal;
} SignalInfo;

typedef struct {
    uint32_t WorkMode;
    float SoundVel, RangeH, RangeL, HighBlindZone, LowBlindZone;
    uint32_t SearchNum;
    float RefRangeMin, RefRangeMax;
    uint8_t ErrorValueNumH, ErrorValueNumL, IsManualCatchH;
    float CatchValueH;
    uint8_t IsPercentageGateH;
    uint32_t PercentageGateH;
    float ValueGateH;
    uint8_t IsManualCatchL;
    float CatchValueL;
    uint8_t IsPercentageGateL;
    uint32_t PercentageGateL;
    float ValueGateL;
    uint8_t TrackSpeedH, TrackSpeedL;
} SysSettings;

typedef struct {
    uint32_t PowerValueH, GainTVGBH, PulseWidthValueH, GainTVGKH, ThresholdH, AutoControlOptionH, RangeOverLow,
        ReserveH2, ReserveH3, ReserveH4, ReserveH5, ReserveH6;
    uint32_t PowerValueL, GainTVGBL, PulseWidthValueL, GainTVGKL, ThresholdL, AutoControlOptionL,
        ReserveL1, ReserveL2, ReserveL3, ReserveL4, ReserveL5, ReserveL6;
} DFAutoControls;

typedef struct {
    float predictDepth, filterValue, kalmanGain, kalman_A, kalman_H, kalman_Q, kalman_R, kalman_P;
} KalmanParam1D;

typedef struct {
    float range, blind, threshold, gatePercent, gateValue;
    int percentageGate;
} Channel;

/* Filters a new bottom depth; the first one starts the filter. */
static void kalman(KalmanParam1D *k, float z)
{
    if (k->kalman_P == 0 && k->kalman_A == 0) {
        k->kalman_A = 1; k->kalman_H = 1; k->kalman_Q = 0.01f; k->kalman_R = 0.25f; k->kalman_P = 1;
        k->filterValue = z;
    } else {
        float x = k->kalman_A * k->filterValue;
        float p = k->kalman_A * k->kalman_P * k->kalman_A + k->kalman_Q;
        k->kalmanGain = p * k->kalman_H / (k->kalman_H * p * k->kalman_H + k->kalman_R);
        k->filterValue = x + k->kalmanGain * (z - k->kalman_H * x);
        k->kalman_P = (1 - k->kalmanGain * k->kalman_H) * p;
    }
    k->predictDepth = k->kalman_A * k->filterValue;
}

/* The first sample from first to last (inclusive) that reaches the threshold share of the strongest one
   there; -1 when there is none. */
static int find_bottom(const float *amp, int first, int last, float threshold)
{
    float peak = 0;
    for (int i = first; i <= last; i++)
        if (amp[i] > peak) peak = amp[i];
    if (peak <= 0) return -1;
    for (int i = first; i <= last; i++)
        if (amp[i] >= peak * threshold) return i;
    return -1;
}

/* One channel: amplitudes, sample depths, the bottom depth (0 when none), its history and filter. */
static int channel(const float *signal, int n, float soundVel, const Channel *c, float *amp, float *depth,
                   float *bottom, float *history, KalmanParam1D *k)
{
    float step = n > 0 ? c->range / n * 1500.0f / soundVel : 0;
    int found = -1;
    for (int i = 0; i < n; i++) {
        amp[i] = fabsf(signal[i]);
        depth[i] = i * step;
    }
    if (n > 0 && step > 0) {
        int first = (int)ceilf(c->blind / step);
        if (first < 0) first = 0;
        float centre = k->kalman_P != 0 ? k->predictDepth : history[HISTORY - 1];
        if (centre > 0 && first < n) {
            float half = c->percentageGate ? centre * c->gatePercent / 100.0f : c->gateValue;
            int lo = (int)floorf((centre - half) / step), hi = (int)ceilf((centre + half) / step);
            if (lo < first) lo = first;
            if (hi > n - 1) hi = n - 1;
            if (lo <= hi) found = find_bottom(amp, lo, hi, c->threshold);
        }
        if (found < 0 && first < n) found = find_bottom(amp, first, n - 1, c->threshold);
    }
    bottom[0] = found >= 0 ? depth[found] : 0;
    memmove(history, history + 1, (HISTORY - 1) * sizeof(float));
    history[HISTORY - 1] = bottom[0];
    if (found >= 0) kalman(k, bottom[0]);
    return found >= 0;
}

API void DataExecute(float *reSignal, SignalInfo signalInfo, SysSettings sys, DFAutoControls acp,
                     float *HighAmpValue, float *highDepthList, float *LowAmpValue, float *lowDepthList,
                     float *HighButtomDepth, float *HighButtomDepthSave, float *LowButtomDepth,
                     float *LowButtomDepthSave, DFAutoControls *refacp, KalmanParam1D *kalmanH, KalmanParam1D *kalmanL)
{
    float soundVel = sys.SoundVel > 0 ? sys.SoundVel : 1500.0f;
    int n = (int)signalInfo.LenHighSignal, m = (int)signalInfo.LenLowSignal, found = 0;
    Channel high = { sys.RangeH, sys.HighBlindZone, acp.ThresholdH / 100.0f, (float)sys.PercentageGateH,
                     sys.ValueGateH, sys.IsPercentageGateH };
    Channel low = { sys.RangeL, sys.LowBlindZone, acp.ThresholdL / 100.0f, (float)sys.PercentageGateL,
                    sys.ValueGateL, sys.IsPercentageGateL };
    /* Work mode 1 runs the high channel alone, 2 the low one alone, any other both. */
    if (sys.WorkMode != 2)
        found |= channel(reSignal, n, soundVel, &high, HighAmpValue, highDepthList, HighButtomDepth,
                         HighButtomDepthSave, kalmanH);
    if (sys.WorkMode != 1)
        found |= channel(reSignal + n, m, soundVel, &low, LowAmpValue, lowDepthList, LowButtomDepth,
                         LowButtomDepthSave, kalmanL);
    *refacp = acp;
    /* No bottom in the range on any channel run: the range is too short. */
    refacp->RangeOverLow = found ? 0 : 1;
}

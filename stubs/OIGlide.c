/*
 * OIGlide.c: a stand-in for the controller driver OIGlide.dll and the stage, focus, piezo,
 * filter, shutter, turret, lamp, changer, spinning-disk and light-source hardware behind it,
 * none of which can be had here. It is a simulated controller, not the real driver: it keeps
 * every value it is given in one static state and answers from that state. stubs/OIGlide.targets
 * builds it with gcc as OIGlide.dll.so beside the test and example output; on Windows the real
 * OIGlide.dll is used instead.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t i32;
typedef uint32_t u32;
typedef uint16_t u16;
typedef int16_t i16;
typedef uint8_t u8;
typedef int64_t i64;

/* The codes of src/GlideLib.cs that the stand-in passes or reads. */
enum
{
	OI_OK = 0x00, OI_FAILED = 0x01, OI_NOHARDWARE = 0x04, OI_TIMEOUT = 0x08, OI_INVALIDARG = 0x10, OI_ILLEGALAXIS = 0x100,
	S_LIMIT_PHY_NEG = 0x001, S_LIMIT_USR_NEG = 0x002, S_LIMIT_USR_POS = 0x004, S_LIMIT_PHY_POS = 0x008,
	S_LIMIT_USR_NEG_SET = 0x010, S_LIMIT_USR_POS_SET = 0x020, S_INITIALIZED = 0x040, S_DIRECTION = 0x080, S_MOVING = 0x100,
	OI_XAXIS = 1, OI_YAXIS = 2, OI_ZAXIS = 3, OI_FAXIS = 4, OI_TAXIS = 5, OI_SAXIS = 6,
	OASIS_GLIDE = 4, OI_TYPE_NOT_FITTED = 0, OI_TYPE_STEPPER = 1, OI_RAMP_NORMAL = 1, OI_RAMP_MAX = 3,
	OI_CRUISE_MIN = 0, OI_CRUISE_MAX = 511, OI_FILTER_INIT_HOME = 0, OI_CAP_DEVICE_UNLICENSED = 0x10000000,
	OI_PF_MULTI_PLANE = 0, OI_PF_TRIANGULATE = 3, OI_GLIDE_SERIAL_BOARD = 0, OI_GLIDE_SERIAL_SYSTEM = 2,
	OI_CFG_DEVICES = 0, OI_CFG_STAGE = 1, OI_CFG_FOCUS = 2, OI_CFG_FINEFOCUS = 3, OI_CFG_AUTOFOCUS = 4,
	OI_CFG_SMARTFOCUS = 5, OI_CFG_FILTER1 = 8, OI_CFG_FILTER2 = 16, OI_CFG_FILTER3 = 17, OI_CFG_FILTER4 = 18,
	OI_CFG_FILTER5 = 19, OI_CFG_FILTER6 = 20, OI_CFG_FILTER7 = 21, OI_CFG_FILTER8 = 22, OI_CFG_TURRET = 32,
	OI_CFG_LAMP1 = 64, OI_CFG_LAMP2 = 128, OI_CFG_SHUTTER1 = 256, OI_CFG_SHUTTER2 = 257, OI_CFG_SHUTTER3 = 258,
	OI_CFG_SHUTTER4 = 259, OI_CFG_CHANGER = 4096,
	OI_CHANGER_TYPE_NONE = -1, OI_CHANGER_TYPE_FILTER = 0, OI_CHANGER_TYPE_SHUTTER = 1, OI_CHANGER_TYPE_LAMP = 3,
	OI_CHANGER_TYPE_USER = 4, OI_CHANGER_TYPE_ONOFF = 6, OI_CHANGER_TYPE_CHANNEL = 7
};

/* The sizes of the simulated controller. */
enum
{
	NAXES = 6, NCOMP = 22, NCTL = 2, NFC = 4, NFILT = 6, NSHUT = 4, NLENS = 6, NLAMP = 2, NMODES = 4, NCHG = 4,
	NSUB = 2, NPOS = 6, NMV = 2, NLDI = 6, NDAC = 4, NADC = 2, MAXP = 64, MAXS = 1024, RAMPLEN = 16, TEXT = 64
};

/* Fixed readings of the simulated device. */
#define DRIVER_VERSION "OIGlide stand-in 1.0 (simulated controller)"
#define PCB_ID "SIM-GLIDE-PCB"
#define PCB_VERSION "1.0"
#define PCB_NAME "Simulated Glide controller"
#define PCB_SERIAL "SIM-000001"
#define PCB_STATUS 0x50013u /* motor volts, temperature, autofocus, joystick and flash OK */
#define PCB_STATUS_EX 0x01 /* DC1 fitted */
#define PCB_TEMPERATURE 31.5
#define ADC_VALUE 512
#define CARD_STATUS 1u
#define FLASH_CHECKSUM 0x5A3C
#define FLASH_PITCH 1.0
#define TRACKBALL_STATUS 0x0003
#define VIDEO_STATUS 0
#define VIDEO_AREA 76800u
#define VIDEO_CHORD 320
#define VIDEO_GRADIENT 100
#define CREST_VERSION "CREST stand-in 1.0"
static const char *const serials[] = { "SIM-BOARD-0001", "SIM-STAGE-0001", "SIM-SYSTEM-0001" };
static const i32 wavelengths[NLDI] = { 405, 445, 488, 514, 561, 640 };
static const char *const modeNames[NMODES] = { "Brightfield", "Darkfield", "Phase contrast", "DIC" };
static const char *const methodNames[] = { "Multi plane", "Single plane", "Local mean", "Triangulate" };
static const char *const controllerNames[NCTL] = { "Simulator", "OASIS" }; /* ids OI_SIM 0 and OI_OASIS 1 */
static const struct { i32 id; const char *name; } components[NCOMP] =
{
	{ OI_CFG_DEVICES, "Devices" }, { OI_CFG_STAGE, "Stage" }, { OI_CFG_FOCUS, "Focus" },
	{ OI_CFG_FINEFOCUS, "Fine focus" }, { OI_CFG_AUTOFOCUS, "Autofocus" }, { OI_CFG_SMARTFOCUS, "Smart focus" },
	{ OI_CFG_FILTER1, "Filter 1" }, { OI_CFG_FILTER2, "Filter 2" }, { OI_CFG_FILTER3, "Filter 3" },
	{ OI_CFG_FILTER4, "Filter 4" }, { OI_CFG_FILTER5, "Filter 5" }, { OI_CFG_FILTER6, "Filter 6" },
	{ OI_CFG_FILTER7, "Filter 7" }, { OI_CFG_FILTER8, "Filter 8" }, { OI_CFG_TURRET, "Turret" },
	{ OI_CFG_LAMP1, "Lamp 1" }, { OI_CFG_LAMP2, "Lamp 2" }, { OI_CFG_SHUTTER1, "Shutter 1" },
	{ OI_CFG_SHUTTER2, "Shutter 2" }, { OI_CFG_SHUTTER3, "Shutter 3" }, { OI_CFG_SHUTTER4, "Shutter 4" },
	{ OI_CFG_CHANGER, "Changer" }
};
static const char *const mvNames[NMV] = { "Channel", "Power" };
static const i32 mvTypes[NMV] = { OI_CHANGER_TYPE_CHANNEL, OI_CHANGER_TYPE_ONOFF };
static const i32 mvMin[NMV] = { 1, 0 }, mvMax[NMV] = { NPOS, 1 };

typedef struct
{
	double pos, pitch, spr, tmin, tmax, umin, umax, guard, homeL, homeR;
	i32 uminOn, umaxOn, cruise, ramp, sense, type, backlash, initMethod, init, moving, dir, home;
	i32 encOn, encAuto, encTol, response;
} Axis;

typedef struct
{
	char name[NFILT][TEXT], desc[NFILT][TEXT];
	double offset[NFILT], homeOffset, unitsPerRev, homeL, homeR;
	i32 count, pos, home, card, axis, config, cruise, ramp;
} FilterChanger;

typedef struct
{
	char name[TEXT];
	i32 controller, component, option, configured, open, selected, pos, mv[NMV];
} Changer;

/* The controller: everything that power-on, OI_ResetHardware and the settings files cover. */
typedef struct
{
	Axis ax[NAXES];
	i32 hwMode, afHwMode, motorXY, motorZF, autoSim, card, multiAxisMode;
	u32 ahmDelay;
	i32 ahmFlags;
	void *ahmRoot;
	i32 config[NCOMP], autoLoad[NCOMP], mainPort, autoOpen, waitCursor;
	u32 compStatus[NCOMP];
	char controller[NCOMP][NCTL][TEXT], port[NCOMP][TEXT], zPort[TEXT], logFile[260];
	i32 abortKeys;
	u32 timeout[4];
	i32 joyOn[3], joySense[3], tbEnabled;
	u16 tbStatus, tbControl, joySettings[6];
	u8 io;
	u32 encModule[10], dsp, encoders;
	u16 syncField;
	i32 focusJoy[2];
	double piezo, piezoOrigin, piezoRange, piezoVolts[2];
	i32 piezoDac, piezoDir, focusDevice, focusReadMode, piezoChan;
	u16 piezoAdc[3], dac[NDAC], dacSweep[6];
	i32 dacStep;
	double px[MAXP], py[MAXP], pz[MAXP], pa, pb, pc, pOffset, autoParams[6];
	i32 np, pMethod, pValid, pFlag, pAuto;
	double afRange, afStep, profile[MAXS], profileZ[MAXS];
	i32 afSpeed, afTol, afMode, afMethod, fineSamples, nProfile, afDone, afOk;
	u16 afThresh;
	i32 video[4], window[4];
	u16 camMode, camField, dc1;
	i32 dafOn;
	u16 dafInterval;
	i16 dafPulse;
	FilterChanger fc[NFC];
	i32 filterChanger;
	i32 shutter[NSHUT], shutterPol[NSHUT], shutterAxis[NSHUT];
	double shutterPct[NSHUT];
	char lensName[NLENS][TEXT];
	double lensMag[NLENS], lensNA[NLENS], turretUnits, turretFirst;
	i32 lensCount, lens, lensCache, lensCacheSet;
	double lamp[NLAMP], aperture[2];
	i32 lampChan, topLens, contrast;
	Changer ch[NCHG];
	i32 autoSave;
	i32 logOn, logLevel, msgDlg, logVisible, logOnStartup;
} Controller;

/* A crest_ or ldi_ unit's serial link. */
typedef struct
{
	i32 enabled, sim, open, baud;
	char port[TEXT];
} Link;

static struct
{
	i32 users;
	Controller c;
	struct { i32 cmd, code; char desc[TEXT]; } last;
	struct { Link link; i32 spin, pos[4]; } crest;
	struct { Link link; i32 mode, sleep, state[NLDI], level[NLDI]; } ldi;
} st;

/* Records a failure for OI_GetLastError: a number for the entry point, the code and its name. */
static i32 rec(const char *fn, i32 code)
{
	if (code != OI_OK)
	{
		u32 h = 5381;
		for (const char *p = fn; *p; p++)
			h = h * 33 + (u8)*p;
		st.last.cmd = (i32)(h & 0x7fffffff);
		st.last.code = code;
		snprintf(st.last.desc, sizeof st.last.desc, "%s", fn);
	}
	return code;
}

/*
 * R returns a code, recording it when it is a failure. FN defines an entry point that needs the
 * open driver: its body runs after that check and the call answers OI_OK unless the body returns.
 */
#define R(code) return rec(__func__, (code))
#define ON if (!st.users) R(OI_FAILED)
#define CHK(ok) if (!(ok)) R(OI_INVALIDARG)
#define IN(v, lo, hi) ((v) >= (lo) && (v) <= (hi))
#define FN(name, params, ...) i32 name params { ON; __VA_ARGS__; R(OI_OK); }
#define SETGET(set, get, T, field) FN(set, (T v), field = v) FN(get, (T *v), *v = field)
#define PUT(buf, len, text) R(put(buf, len, text))
#define KEEP(field, text) snprintf(field, sizeof field, "%s", (text) ? (text) : "")
#define AX(n) (&st.c.ax[(n) - 1])
#define AXIS(id) if (!IN(id, 1, NAXES)) R(OI_ILLEGALAXIS); Axis *a = AX(id)
#define CARD(n) CHK((n) == 0)
#define COMP(n) i32 k = component(n); CHK(k >= 0)
#define CTL(i) CHK(IN(i, 0, NCTL - 1)) /* controller index and id coincide */

/* A getter's text: at most len - 1 characters and a NUL. */
static i32 put(char *buf, i32 len, const char *text)
{
	if (!buf || len < 1)
		return OI_INVALIDARG;
	snprintf(buf, (size_t)len, "%s", text);
	return OI_OK;
}

static i32 component(i32 id)
{
	for (i32 k = 0; k < NCOMP; k++)
		if (components[k].id == id)
			return k;
	return -1;
}

static void axisDefaults(Axis *a)
{
	memset(a, 0, sizeof *a);
	a->pitch = 1;
	a->spr = 1000;
	a->tmin = -50000;
	a->tmax = 50000;
	a->cruise = 255;
	a->ramp = OI_RAMP_NORMAL;
	a->type = OI_TYPE_STEPPER;
}

static void powerOn(void)
{
	Controller *c = &st.c;
	memset(c, 0, sizeof *c);
	for (int i = 0; i < NAXES; i++)
		axisDefaults(&c->ax[i]);
	for (int k = 0; k < NCOMP; k++)
		for (int i = 0; i < NCTL; i++)
			KEEP(c->controller[k][i], controllerNames[i]);
	c->tbStatus = TRACKBALL_STATUS;
	c->piezoRange = 100;
	for (int i = 0; i < NFC; i++)
		c->fc[i].count = NFILT, c->fc[i].pos = 1;
	c->filterChanger = 1;
	c->lensCount = NLENS;
	c->lens = 1;
	c->lampChan = 1;
	c->contrast = 1;
	for (int i = 0; i < NCHG; i++)
	{
		c->ch[i].pos = 1;
		for (int j = 0; j < NMV; j++)
			c->ch[i].mv[j] = mvMin[j];
	}
}

/* Job 1: open, share and close the driver. */
i32 OI_Open(void)
{
	if (!st.users)
		powerOn();
	st.users++;
	R(OI_OK);
}

i32 OI_OpenEx(i32 reserved)
{
	(void)reserved;
	return OI_Open();
}

i32 OI_Close(void)
{
	if (!st.users)
		R(OI_FAILED);
	st.users--;
	R(OI_OK);
}

i32 OI_CloseEx(void)
{
	return OI_Close();
}

/* These two answer at any time: they ask whether the driver is open. */
i32 OI_GetDriverOpen(i32 *open)
{
	*open = st.users > 0;
	R(OI_OK);
}

i32 OI_GetUseCount(i32 *users)
{
	*users = st.users;
	R(OI_OK);
}

/* Job 2: the controller. */
SETGET(OI_SetHardwareMode, OI_GetHardwareMode, i32, st.c.hwMode)
SETGET(OI_SetAutoFocusHWMode, OI_GetAutoFocusHWMode, i32, st.c.afHwMode)
FN(OI_GetAFFitted, (i32 *v), *v = 1)
FN(OI_ReadPCBStatus, (u32 *v), *v = PCB_STATUS)
FN(OI_ReadPCBStatusEx, (u16 *v), *v = PCB_STATUS_EX)
FN(OI_ReadPCBType, (i32 *v), *v = OASIS_GLIDE)
FN(OI_GetCardType, (i32 n, i32 *v), CARD(n); *v = OASIS_GLIDE)
FN(OI_GetCardAxisCount, (i32 n, i32 *v), CARD(n); *v = NAXES)
FN(OI_ReadPCBTemperature, (double *v), *v = PCB_TEMPERATURE)
FN(OI_ReadADCValues, (u16 *v), for (int i = 0; i < NADC; i++) v[i] = ADC_VALUE)
FN(OI_ResetHardware, (void), powerOn())
FN(OI_GetFlashCheckSum, (u16 *v), *v = FLASH_CHECKSUM)
FN(OI_EnableMotorPower, (i32 xy, i32 zf), st.c.motorXY = xy; st.c.motorZF = zf)
FN(OI_EnableMotorPowerEx, (u16 *v), *v = (u16)((st.c.motorXY != 0) | (st.c.motorZF != 0) << 1))
FN(OI_SetPitchFromFlashXYZ, (void), for (int i = OI_XAXIS; i <= OI_ZAXIS; i++) AX(i)->pitch = FLASH_PITCH)
FN(OI_FlashReadAxisPitch, (i32 id, double *v), AXIS(id); (void)a; *v = FLASH_PITCH)
SETGET(OI_SetAutoSimulationEnabled, OI_GetAutoSimulationEnabled, i32, st.c.autoSim)
SETGET(OI_SetAHMDelay, OI_GetAHMDelay, u32, st.c.ahmDelay)
FN(OI_SetAHMRootUnit, (void *root, i32 flags), st.c.ahmRoot = root; st.c.ahmFlags = flags)
FN(OI_CountCards, (i32 *v), *v = 1)
FN(OI_SelectCard, (i32 n), CARD(n); st.c.card = n)
FN(OI_GetSelectedCard, (i32 *v), *v = st.c.card)
FN(OI_ReadCardStatus, (i32 n, u32 *v), CARD(n); *v = CARD_STATUS)
SETGET(OI_SetMultiAxisMode, OI_GetMultiAxisMode, i32, st.c.multiAxisMode)
FN(OI_GetDriverVersion, (char *s, i32 len), PUT(s, len, DRIVER_VERSION))
FN(OI_ReadPCBID, (char *s, i32 len), PUT(s, len, PCB_ID))
FN(OI_ReadPCBVersion, (char *s, i32 len), PUT(s, len, PCB_VERSION))
FN(OI_ReadSerialNum, (i32 n, char *s, i32 len), CARD(n); PUT(s, len, PCB_SERIAL))
FN(OI_ReadPCBName, (i32 n, char *s, i32 len), CARD(n); PUT(s, len, PCB_NAME))
FN(OI_GetLicenseInfo, (i32 id, u8 *v), (void)id; *v = 0)
FN(OI_ReadSerialNumberData, (i32 type, char *s, i32 len, i32 *status),
	CHK(IN(type, OI_GLIDE_SERIAL_BOARD, OI_GLIDE_SERIAL_SYSTEM)); *status = 0; PUT(s, len, serials[type]))

/* Job 3: components and their controllers. */
FN(OI_Configure, (i32 n, i32 control), COMP(n); st.c.config[k] = control)
FN(OI_GetConfiguration, (i32 n, i32 *control), COMP(n); *control = st.c.config[k])
FN(OI_OpenComponent, (i32 n), COMP(n); st.c.compStatus[k] |= 1)
FN(OI_CloseComponent, (i32 n), COMP(n); st.c.compStatus[k] &= ~1u)
FN(OI_InitComponent, (i32 n), COMP(n); st.c.compStatus[k] |= 2)
FN(OI_GetComponentStatus, (i32 n, u32 *v), COMP(n); *v = st.c.compStatus[k])
FN(OI_GetComponentName, (i32 n, char *s, i32 len), COMP(n); PUT(s, len, components[k].name))
FN(OI_GetAvailControllerCount, (i32 n, i32 *v), COMP(n); (void)k; *v = NCTL)
FN(OI_GetControllerName, (i32 n, i32 i, char *s, i32 len, i32 *id), COMP(n); CTL(i); *id = i;
	PUT(s, len, st.c.controller[k][i]))
FN(OI_GetControllerNameByID, (i32 n, i32 id, char *s, i32 len), COMP(n); CTL(id); PUT(s, len, st.c.controller[k][id]))
FN(OI_SetControllerNameByID, (i32 n, i32 id, const char *s), COMP(n); CTL(id); KEEP(st.c.controller[k][id], s))
FN(OI_GetControllerID, (i32 n, i32 i, i32 *id), COMP(n); (void)k; CTL(i); *id = i)
FN(OI_GetControllerCapabilities, (i32 n, i32 id, i32 *v), COMP(n); (void)k; CTL(id); *v = OI_CAP_DEVICE_UNLICENSED)
SETGET(OI_SetMainControllerPort, OI_GetMainControllerPort, i32, st.c.mainPort)
FN(OI_SetControllerPort, (i32 n, const char *s), COMP(n); KEEP(st.c.port[k], s))
FN(OI_GetControllerPort, (i32 n, char *s, i32 len), COMP(n); PUT(s, len, st.c.port[k]))
SETGET(OI_SetAutoOpenExtDevice, OI_GetAutoOpenExtDevice, i32, st.c.autoOpen)
FN(OI_OpenExtDevice, (i32 reserved), (void)reserved)
SETGET(OI_SetDefaultWaitCursorEnabled, OI_GetDefaultWaitCursorEnabled, i32, st.c.waitCursor)
FN(OI_SetComponentAutoLoadConfig, (i32 n, i32 v), COMP(n); st.c.autoLoad[k] = v)
FN(OI_GetComponentAutoLoadConfig, (i32 n, i32 *v), COMP(n); *v = st.c.autoLoad[k])

/* Job 16: halts, abort keys and timeouts. */
static void haltAll(void)
{
	for (int i = 0; i < NAXES; i++)
		st.c.ax[i].moving = 0;
}

FN(OI_HaltAllAxes, (void), haltAll())
FN(OI_EmergencyStopAll, (void), haltAll())
SETGET(OI_SetDefaultAbortKeys, OI_GetDefaultAbortKeys, i32, st.c.abortKeys)
SETGET(OI_SetVideoTimeout, OI_GetVideoTimeout, u32, st.c.timeout[0])
SETGET(OI_SetAutoFocusTimeout, OI_GetAutoFocusTimeout, u32, st.c.timeout[1])
SETGET(OI_SetMoveTimeout, OI_GetMoveTimeout, u32, st.c.timeout[2])
SETGET(OI_SetFilterTimeout, OI_GetFilterTimeout, u32, st.c.timeout[3])

/* Job 17: joystick and trackball. */
FN(OI_SetJoystickEnabled, (i32 x, i32 y, i32 z), st.c.joyOn[0] = x; st.c.joyOn[1] = y; st.c.joyOn[2] = z)
FN(OI_GetJoystickEnabled, (i32 *x, i32 *y, i32 *z), *x = st.c.joyOn[0]; *y = st.c.joyOn[1]; *z = st.c.joyOn[2])
FN(OI_SetJoystickSense, (i32 x, i32 y, i32 z), st.c.joySense[0] = x; st.c.joySense[1] = y; st.c.joySense[2] = z)
FN(OI_GetJoystickSense, (i32 *x, i32 *y, i32 *z), *x = st.c.joySense[0]; *y = st.c.joySense[1]; *z = st.c.joySense[2])
FN(OI_ReadTrackballStatus, (u16 *v), *v = st.c.tbStatus)
FN(OI_ClearTrackballStatus, (u16 mask), st.c.tbStatus &= (u16)~mask)
SETGET(OI_SetTrackballControl, OI_GetTrackballControl, u16, st.c.tbControl)
SETGET(OI_SetTrackballEnabled, OI_GetTrackballEnabled, i32, st.c.tbEnabled)
/* The setter's pointers are read as input. */
FN(OI_SetJoystickSettings, (u16 z, u16 *joy, u16 *digi, u16 mic, u16 *buttons, u16 *smart),
	u16 *j = st.c.joySettings; j[0] = z; j[1] = *joy; j[2] = *digi; j[3] = mic; j[4] = *buttons; j[5] = *smart)
FN(OI_GetJoystickSettings, (u16 *z, u16 *joy, u16 *digi, u16 *mic, u16 *buttons, u16 *smart),
	u16 *j = st.c.joySettings; *z = j[0]; *joy = j[1]; *digi = j[2]; *mic = j[3]; *buttons = j[4]; *smart = j[5])

/* Job 21: digital I/O; the outputs loop back to the inputs. */
FN(OI_WriteIO, (u8 v), st.c.io = v)
FN(OI_ReadIO, (u8 *v), *v = st.c.io)
FN(OI_ReadInputPorts, (u8 *v), *v = st.c.io)
FN(OI_ReadInputPortsEx, (i32 n, u16 *v), CARD(n); *v = st.c.io)
FN(OI_ReadIOEx, (i32 n, u16 *v), CARD(n); *v = st.c.io)

/* The axes: positions in microns, step size = pitch x 1000 / steps per rev. */
static double stepSize(const Axis *a)
{
	return a->pitch * 1000 / a->spr;
}

static i64 steps(const Axis *a, double microns)
{
	return llround(microns / stepSize(a));
}

/* The position as an absolute count: its steps as uint32 (two's complement below zero). */
static u32 count(const Axis *a)
{
	return (u32)steps(a, a->pos);
}

/* A count in steps, read as uint32 (two's complement below zero), in microns. */
static double microns(const Axis *a, u32 count)
{
	return (i32)count * stepSize(a);
}

static i32 setStepSize(Axis *a, double microns)
{
	if (microns <= 0)
		return OI_INVALIDARG;
	a->spr = a->pitch * 1000 / microns;
	return OI_OK;
}

static double speed(const Axis *a, i32 cruise)
{
	return cruise * stepSize(a) / 100;
}

static i32 cruiseFor(const Axis *a, double mmPerSec)
{
	long c = lround(mmPerSec * 100 / stepSize(a));
	return c < OI_CRUISE_MIN ? OI_CRUISE_MIN : c > OI_CRUISE_MAX ? OI_CRUISE_MAX : (i32)c;
}

static int fits(const Axis *a, double p)
{
	return p >= a->tmin && p <= a->tmax && !(a->uminOn && p < a->umin) && !(a->umaxOn && p > a->umax);
}

static void place(Axis *a, double p)
{
	if (p != a->pos)
		a->dir = p > a->pos;
	a->pos = p;
	a->moving = 0;
}

/* Moves n axes from id first on, to p or by p (relative), all or none. */
static i32 go(i32 first, int n, const double *p, int relative)
{
	double to[NAXES];
	for (int i = 0; i < n; i++)
	{
		to[i] = p[i] + (relative ? AX(first + i)->pos : 0);
		if (!fits(AX(first + i), to[i]))
			return OI_INVALIDARG;
	}
	for (int i = 0; i < n; i++)
		place(AX(first + i), to[i]);
	return OI_OK;
}

static u16 status(const Axis *a)
{
	u16 s = 0;
	if (a->pos <= a->tmin)
		s |= S_LIMIT_PHY_NEG;
	if (a->uminOn && a->pos <= a->umin)
		s |= S_LIMIT_USR_NEG;
	if (a->pos >= a->tmax)
		s |= S_LIMIT_PHY_POS;
	if (a->umaxOn && a->pos >= a->umax)
		s |= S_LIMIT_USR_POS;
	if (a->uminOn)
		s |= S_LIMIT_USR_NEG_SET;
	if (a->umaxOn)
		s |= S_LIMIT_USR_POS_SET;
	if (a->init)
		s |= S_INITIALIZED;
	if (a->dir)
		s |= S_DIRECTION;
	if (a->moving)
		s |= S_MOVING;
	return s;
}

static void alarms(const Axis *a, i32 *neg, i32 *pos)
{
	u16 s = status(a);
	*neg = (s & (S_LIMIT_PHY_NEG | S_LIMIT_USR_NEG)) != 0;
	*pos = (s & (S_LIMIT_PHY_POS | S_LIMIT_USR_POS)) != 0;
}

static void drive(Axis *a, double v)
{
	a->moving = v != 0;
	if (v != 0)
		a->dir = v > 0;
}

static i32 waitFor(const Axis *a)
{
	return a->moving ? OI_TIMEOUT : OI_OK;
}

static void userLimits(Axis *a, double lo, double hi)
{
	a->umin = lo;
	a->umax = hi;
	a->uminOn = a->umaxOn = 1;
}

static void toLimit(Axis *a, i32 limit)
{
	if (limit)
		place(a, limit < 0 ? a->tmin : a->tmax);
}

static u32 maxMove(const Axis *a)
{
	return (u32)llround((a->tmax - a->tmin) / stepSize(a));
}

/* Job 4: one axis by id. */
#define AXPAIR(name, T, field) FN(OI_SetAxis##name, (i32 id, T v), AXIS(id); a->field = v) \
	FN(OI_GetAxis##name, (i32 id, T *v), AXIS(id); *v = a->field)
#define AXPAIREX(name, T, field) FN(OI_SetAxis##name##Ex, (i32 n, i32 id, T v), CARD(n); AXIS(id); a->field = v) \
	FN(OI_GetAxis##name##Ex, (i32 n, i32 id, T *v), CARD(n); AXIS(id); *v = a->field)
AXPAIR(Backlash, i32, backlash)
AXPAIR(Type, i32, type)
AXPAIR(Cruise, i32, cruise)
AXPAIR(Sense, i32, sense)
AXPAIR(Ramp, i32, ramp)
AXPAIR(InitMethod, i32, initMethod)
AXPAIR(Pitch, double, pitch)
AXPAIREX(Pitch, double, pitch)
AXPAIREX(Cruise, i32, cruise)
AXPAIREX(Ramp, i32, ramp)
FN(OI_GetTotalAxisCount, (i32 *v), *v = NAXES)
FN(OI_GetAxisEnabled, (i32 id, i32 *v), AXIS(id); *v = a->type != OI_TYPE_NOT_FITTED)
FN(OI_MoveAxis, (i32 id, double p, i32 wait), AXIS(id); (void)a; R(go(id, 1, &p, 0)))
FN(OI_ReadAxis, (i32 id, double *p), AXIS(id); *p = a->pos)
FN(OI_GetAxisRange, (i32 id, double *lo, double *hi), AXIS(id); *lo = a->tmin; *hi = a->tmax)
FN(OI_SetAxisStepSize, (i32 id, double v), AXIS(id); R(setStepSize(a, v)))
FN(OI_GetAxisStepSize, (i32 id, double *v), AXIS(id); *v = stepSize(a))
FN(OI_DriveAxisContinuous, (i32 id, i32 v), AXIS(id); drive(a, v))
FN(OI_StepAxis, (i32 id, double d, i32 wait), AXIS(id); (void)a; R(go(id, 1, &d, 1)))
FN(OI_ReadAxisAtLimit, (i32 id, i32 *neg, i32 *pos), AXIS(id); alarms(a, neg, pos))
FN(OI_ReadAxisMoving, (i32 id, i32 *v), AXIS(id); *v = a->moving)
FN(OI_ReadAxisStatus, (i32 id, u16 *v), AXIS(id); *v = status(a))
FN(OI_SetAxisToDefaults, (i32 id), AXIS(id); axisDefaults(a))
/* A ramp of RAMPLEN entries: entry i steps i + 1 at an interval that the ramp setting slows. */
FN(OI_ReadAxisRampValue, (i32 id, u16 i, u16 *interval, u16 *size), AXIS(id); CHK(i < RAMPLEN);
	*interval = (u16)((OI_RAMP_MAX + 1 - a->ramp) * 100); *size = (u16)(i + 1))
FN(OI_HaltAxis, (i32 id), AXIS(id); a->moving = 0)
FN(OI_GetAxisMaxMove, (i32 id, u32 *v), AXIS(id); *v = maxMove(a))
FN(OI_GetAxisStepsPerRev, (i32 id, u32 *v), AXIS(id); *v = (u32)llround(a->spr))
FN(OI_MoveAxisAbs, (i32 id, i32 count, i32 wait), AXIS(id); double p = microns(a, count); R(go(id, 1, &p, 0)))
FN(OI_StepAxisAbs, (i32 id, i32 count, i32 wait), AXIS(id); double d = microns(a, count); R(go(id, 1, &d, 1)))
FN(OI_ReadAxisAbs, (i32 id, i32 *v), AXIS(id); *v = (i32)count(a))
FN(OI_GetAxisRangeAbs, (i32 id, i32 *lo, i32 *hi), AXIS(id); *lo = (i32)steps(a, a->tmin); *hi = (i32)steps(a, a->tmax))
FN(OI_WaitForAxisStopped, (i32 id), AXIS(id); R(waitFor(a)))
FN(OI_ClearAxisUserLimits, (i32 id), AXIS(id); a->uminOn = a->umaxOn = 0)
FN(OI_SetAxisTravel, (i32 id, double lo, double hi), AXIS(id); a->tmin = lo; a->tmax = hi)
FN(OI_GetAxisTravel, (i32 id, double *lo, double *hi), AXIS(id); *lo = a->tmin; *hi = a->tmax)
FN(OI_InitAxisByLimits, (i32 id, double *lo, double *hi), AXIS(id); a->init = 1; *lo = a->tmin; *hi = a->tmax)
FN(OI_LookupAxisSpeed, (i32 id, i32 cruise, double *v), AXIS(id); *v = speed(a, cruise))
FN(OI_MoveAxisEx, (i32 n, i32 id, double p, i32 wait), CARD(n); AXIS(id); (void)a; R(go(id, 1, &p, 0)))
FN(OI_ReadAxisEx, (i32 n, i32 id, double *p), CARD(n); AXIS(id); *p = a->pos)
FN(OI_StepAxisEx, (i32 n, i32 id, double d, i32 wait), CARD(n); AXIS(id); (void)a; R(go(id, 1, &d, 1)))
FN(OI_ReadAxisStatusEx, (i32 n, i32 id, u16 *v), CARD(n); AXIS(id); *v = status(a))
FN(OI_DriveAxisContinuousEx, (i32 n, i32 id, i32 v), CARD(n); AXIS(id); drive(a, v))
FN(OI_WaitForAxisStoppedEx, (i32 n, i32 id), CARD(n); AXIS(id); R(waitFor(a)))
FN(OI_HaltAxisEx, (i32 n, i32 id), CARD(n); AXIS(id); a->moving = 0)
FN(OI_StepAxisAbsEx, (i32 n, i32 id, i32 count, i32 wait), CARD(n); AXIS(id); double d = microns(a, count);
	R(go(id, 1, &d, 1)))
FN(OI_GetAxisMaxMoveEx, (i32 n, i32 id, u32 *v), CARD(n); AXIS(id); *v = maxMove(a))
FN(OI_GetAxisMaxMoveMicrons, (i32 n, i32 id, double *v), CARD(n); AXIS(id); *v = a->tmax - a->tmin)
FN(OI_SetAxisPositionEx, (i32 n, i32 id, double p), CARD(n); AXIS(id); a->pos = p)
FN(OI_InitAxisToHome, (i32 id), AXIS(id); place(a, 0); a->init = a->home = 1; a->homeL = a->homeR = 0)
FN(OI_GetAxisHomeInfo, (i32 id, double *unitsPerRev), AXIS(id); *unitsPerRev = a->pitch * 1000)
FN(OI_ClearAxisHome, (i32 id), AXIS(id); a->home = 0)
FN(OI_ReadAxisHome, (i32 id, i32 *found, double *left, double *right), AXIS(id); *found = a->home; *left = a->homeL;
	*right = a->homeR)
FN(OI_GetAxisEncoderFitted, (i32 id, i32 *v), AXIS(id); (void)a; *v = 1)
FN(OI_SetAxisEncoderEnabled, (i32 id, i32 on, i32 autoCorrect), AXIS(id); a->encOn = on; a->encAuto = autoCorrect)
FN(OI_GetAxisEncoderEnabled, (i32 id, i32 *on, i32 *autoCorrect), AXIS(id); *on = a->encOn; *autoCorrect = a->encAuto)
FN(OI_GetAxisEncoderStepSize, (i32 id, double *v), AXIS(id); *v = stepSize(a))
FN(OI_SetEncoderEnabledXY, (i32 x, i32 tx, i32 y, i32 ty), AX(OI_XAXIS)->encOn = x; AX(OI_XAXIS)->encTol = tx;
	AX(OI_YAXIS)->encOn = y; AX(OI_YAXIS)->encTol = ty)
FN(OI_GetEncoderEnabledXY, (i32 *x, i32 *tx, i32 *y, i32 *ty), *x = AX(OI_XAXIS)->encOn; *tx = AX(OI_XAXIS)->encTol;
	*y = AX(OI_YAXIS)->encOn; *ty = AX(OI_YAXIS)->encTol)
FN(OI_SetEncoderEnabledZ, (i32 on, i32 tol), AX(OI_ZAXIS)->encOn = on; AX(OI_ZAXIS)->encTol = tol)
FN(OI_GetEncoderEnabledZ, (i32 *on, i32 *tol), *on = AX(OI_ZAXIS)->encOn; *tol = AX(OI_ZAXIS)->encTol)
FN(OI_SetEncoderModule, (u16 width, u16 c1On, u32 c1, u16 c2On, u32 c2, u16 r1On, u32 r1, u16 r2On, u32 r2, u16 options),
	u32 *m = st.c.encModule; m[0] = width; m[1] = c1On; m[2] = c1; m[3] = c2On; m[4] = c2; m[5] = r1On; m[6] = r1;
	m[7] = r2On; m[8] = r2; m[9] = options)
/* The info word tells which comparators are on: bit 0 the first, bit 1 the second. */
FN(OI_ReadEncoderModule, (u16 *info, u16 *options, u16 *width, u32 *c1, u32 *c2, u32 *r1, u32 *r2),
	u32 *m = st.c.encModule; *info = (u16)((m[1] != 0) | (m[3] != 0) << 1); *options = (u16)m[9]; *width = (u16)m[0];
	*c1 = m[2]; *c2 = m[4]; *r1 = m[6]; *r2 = m[8])
FN(OI_ReadEncoderValues, (double *x, double *y, double *z, double *f), *x = AX(OI_XAXIS)->pos; *y = AX(OI_YAXIS)->pos;
	*z = AX(OI_ZAXIS)->pos; *f = AX(OI_FAXIS)->pos)
FN(OI_SetEncoderClosedLoopResponseXYZ, (i32 x, i32 y, i32 z), AX(OI_XAXIS)->response = x; AX(OI_YAXIS)->response = y;
	AX(OI_ZAXIS)->response = z)
FN(OI_GetEncoderClosedLoopResponseXYZ, (i32 *x, i32 *y, i32 *z), *x = AX(OI_XAXIS)->response;
	*y = AX(OI_YAXIS)->response; *z = AX(OI_ZAXIS)->response)

/* Job 5: X, Y, Z (and F) together. */
#define XA AX(OI_XAXIS)
#define YA AX(OI_YAXIS)
#define ZA AX(OI_ZAXIS)
#define FA AX(OI_FAXIS)
FN(OI_SetPositionXYZ, (double x, double y, double z), XA->pos = x; YA->pos = y; ZA->pos = z)
FN(OI_MoveToXYZ, (double x, double y, double z, i32 wait), R(go(OI_XAXIS, 3, (double[]){ x, y, z }, 0)))
FN(OI_MoveToXYZ_Auto, (double x, double y, double z, i32 wait), R(go(OI_XAXIS, 3, (double[]){ x, y, z }, 0)))
FN(OI_MoveToXYZ_Triggered, (double x, double y, double z, i32 source, i32 polarity),
	R(go(OI_XAXIS, 3, (double[]){ x, y, z }, 0)))
FN(OI_ReadXYZ, (double *x, double *y, double *z), *x = XA->pos; *y = YA->pos; *z = ZA->pos)
FN(OI_WaitForStoppedXYZ, (i32 x, i32 y, i32 z),
	if ((x && XA->moving) || (y && YA->moving) || (z && ZA->moving)) R(OI_TIMEOUT))
FN(OI_DriveContinuousXYZ, (i32 x, i32 y, i32 z), drive(XA, x); drive(YA, y); drive(ZA, z))
FN(OI_ReadMaxMoveXYZ, (u32 *xs, u16 *xd, u32 *ys, u16 *yd, u32 *zs, u16 *zd), *xs = maxMove(XA);
	*xd = (u16)XA->ramp; *ys = maxMove(YA); *yd = (u16)YA->ramp; *zs = maxMove(ZA); *zd = (u16)ZA->ramp)
FN(OI_StepAxis_Abs, (i32 id, u32 count, i32 wait), AXIS(id); double d = microns(a, count); R(go(id, 1, &d, 1)))
FN(OI_StepXYZF_Abs, (i32 x, i32 y, i32 z, i32 f, i32 wait),
	R(go(OI_XAXIS, 4, (double[]){ microns(XA, x), microns(YA, y), microns(ZA, z), microns(FA, f) }, 1)))
FN(OI_ReadXYZF_Abs, (u32 *x, u32 *y, u32 *z, u32 *f), *x = count(XA); *y = count(YA); *z = count(ZA); *f = count(FA))

/* Job 6: the XY stage. */
#define XYPAIR(name, T, field) FN(OI_Set##name##XY, (T x, T y), XA->field = x; YA->field = y) \
	FN(OI_Get##name##XY, (T *x, T *y), *x = XA->field; *y = YA->field)
XYPAIR(Pitch, double, pitch)
XYPAIR(Ramp, i32, ramp)
XYPAIR(Cruise, i32, cruise)
XYPAIR(DriveSense, i32, sense)
XYPAIR(UserLimitGuardDistance, double, guard)
FN(OI_InitializeXY, (void), XA->init = YA->init = 1)
FN(OI_SetPositionXY, (double x, double y), XA->pos = x; YA->pos = y)
FN(OI_SetOriginXY, (void), XA->pos = YA->pos = 0)
FN(OI_ReadXY, (double *x, double *y), *x = XA->pos; *y = YA->pos)
FN(OI_MoveToXY, (double x, double y, i32 wait), R(go(OI_XAXIS, 2, (double[]){ x, y }, 0)))
FN(OI_StepXY, (double x, double y, i32 wait), R(go(OI_XAXIS, 2, (double[]){ x, y }, 1)))
FN(OI_StepX, (double x, i32 wait), R(go(OI_XAXIS, 1, &x, 1)))
FN(OI_StepY, (double y, i32 wait), R(go(OI_YAXIS, 1, &y, 1)))
FN(OI_ReadStatusXY, (u16 *x, u16 *y), *x = status(XA); *y = status(YA))
FN(OI_DriveContinuousXY, (i32 x, i32 y), drive(XA, x); drive(YA, y))
FN(OI_DriveAtSpeedXY, (double x, double y), drive(XA, x); drive(YA, y))
FN(OI_HaltXY, (void), XA->moving = YA->moving = 0)
FN(OI_SetUserLimitsXY, (double x0, double x1, double y0, double y1), userLimits(XA, x0, x1); userLimits(YA, y0, y1))
FN(OI_GetUserLimitsXY, (double *x0, double *x1, double *y0, double *y1), *x0 = XA->umin; *x1 = XA->umax;
	*y0 = YA->umin; *y1 = YA->umax)
FN(OI_ReadLimitAlarmsXY, (i32 *xn, i32 *xp, i32 *yn, i32 *yp), alarms(XA, xn, xp); alarms(YA, yn, yp))
FN(OI_GetSpeedXY, (double *x, double *y), *x = speed(XA, XA->cruise); *y = speed(YA, YA->cruise))
FN(OI_SelectSpeedXY, (double x, double y, i32 flags), XA->cruise = cruiseFor(XA, x); YA->cruise = cruiseFor(YA, y))
FN(OI_LookupSpeedXY, (i32 cx, i32 cy, double *x, double *y), *x = speed(XA, cx); *y = speed(YA, cy))
FN(OI_GetFullTravelXY, (double *x0, double *x1, double *y0, double *y1, i32 *init), *x0 = XA->tmin; *x1 = XA->tmax;
	*y0 = YA->tmin; *y1 = YA->tmax; *init = XA->init && YA->init)
FN(OI_DriveToLimitsXY, (i32 x, i32 y, i32 wait), toLimit(XA, x); toLimit(YA, y))
FN(OI_SetUserLimitsEnabledXY, (i32 x0, i32 x1, i32 y0, i32 y1), XA->uminOn = x0; XA->umaxOn = x1; YA->uminOn = y0;
	YA->umaxOn = y1)
FN(OI_GetUserLimitsEnabledXY, (i32 *x0, i32 *x1, i32 *y0, i32 *y1), *x0 = XA->uminOn; *x1 = XA->umaxOn;
	*y0 = YA->uminOn; *y1 = YA->umaxOn)
FN(OI_DefineUserLimitsXY, (i32 x0On, double x0, i32 x1On, double x1, i32 y0On, double y0, i32 y1On, double y1),
	userLimits(XA, x0, x1); userLimits(YA, y0, y1); XA->uminOn = x0On; XA->umaxOn = x1On; YA->uminOn = y0On;
	YA->umaxOn = y1On)
FN(OI_ClearUserLimitsXY, (void), XA->uminOn = XA->umaxOn = YA->uminOn = YA->umaxOn = 0)
FN(OI_WaitForStoppedXY, (void), if (XA->moving || YA->moving) R(OI_TIMEOUT))
FN(OI_MoveToXY_Abs, (i32 x, i32 y, i32 wait), R(go(OI_XAXIS, 2, (double[]){ microns(XA, x), microns(YA, y) }, 0)))
FN(OI_ReadXY_Abs, (i32 *x, i32 *y), *x = (i32)count(XA); *y = (i32)count(YA))
FN(OI_GetBacklashXY, (double *x, double *y), *x = XA->backlash; *y = YA->backlash)
FN(OI_GetAxisSwapXY, (i32 *v), *v = 0)

/* Jobs 7 and 11: the Z, F, T and S axes share these. */
#define SINGLE(L, id) \
	FN(OI_SetPosition##L, (double p), AX(id)->pos = p) \
	FN(OI_Read##L, (double *p), *p = AX(id)->pos) \
	FN(OI_MoveTo##L, (double p, i32 wait), R(go(id, 1, &p, 0))) \
	FN(OI_Step##L, (double d, i32 wait), R(go(id, 1, &d, 1))) \
	FN(OI_ReadStatus##L, (u16 *v), *v = status(AX(id))) \
	SETGET(OI_SetRamp##L, OI_GetRamp##L, i32, AX(id)->ramp) \
	SETGET(OI_SetCruise##L, OI_GetCruise##L, i32, AX(id)->cruise) \
	SETGET(OI_SetDriveSense##L, OI_GetDriveSense##L, i32, AX(id)->sense) \
	SETGET(OI_SetPitch##L, OI_GetPitch##L, double, AX(id)->pitch) \
	FN(OI_Halt##L, (void), AX(id)->moving = 0) \
	FN(OI_ReadRange##L, (double *lo, double *hi), *lo = AX(id)->tmin; *hi = AX(id)->tmax) \
	FN(OI_SetUserLimits##L, (double lo, double hi), userLimits(AX(id), lo, hi)) \
	FN(OI_GetUserLimits##L, (double *lo, double *hi), *lo = AX(id)->umin; *hi = AX(id)->umax) \
	FN(OI_ClearUserLimits##L, (void), AX(id)->uminOn = AX(id)->umaxOn = 0) \
	FN(OI_SetOrigin##L, (void), AX(id)->pos = 0) \
	FN(OI_ReadLimitAlarms##L, (i32 *neg, i32 *pos), alarms(AX(id), neg, pos)) \
	FN(OI_WaitForStopped##L, (void), R(waitFor(AX(id)))) \
	FN(OI_GetSpeed##L, (double *v), *v = speed(AX(id), AX(id)->cruise)) \
	FN(OI_SelectSpeed##L, (double mmPerSec, i32 flags), AX(id)->cruise = cruiseFor(AX(id), mmPerSec)) \
	FN(OI_LookupSpeed##L, (i32 cruise, double *v), *v = speed(AX(id), cruise))
/* Job 11: F, T and S also take their range and step size. */
#define RANGED(L, id) SINGLE(L, id) \
	FN(OI_Initialize##L, (void), AX(id)->init = 1) \
	FN(OI_Initialize##L##Range, (double lo, double hi), AX(id)->tmin = lo; AX(id)->tmax = hi; AX(id)->init = 1) \
	FN(OI_GetStepSize##L, (double *v), *v = stepSize(AX(id))) \
	FN(OI_SetStepSize##L, (double v), R(setStepSize(AX(id), v))) \
	FN(OI_ReadMaxMove##L, (u32 *s, u16 *decel), *s = maxMove(AX(id)); *decel = (u16)AX(id)->ramp)
SINGLE(Z, OI_ZAXIS)
RANGED(F, OI_FAXIS)
RANGED(T, OI_TAXIS)
RANGED(S, OI_SAXIS)

/* Job 7: the Z focus drive. */
FN(OI_InitializeZ, (double above, double below), ZA->tmax = ZA->pos + above; ZA->tmin = ZA->pos - below; ZA->init = 1)
FN(OI_InitializeZLimits, (void), ZA->init = 1)
FN(OI_DriveContinuousZ, (i32 v), drive(ZA, v))
FN(OI_DriveAtSpeedZ, (double v), drive(ZA, v))
FN(OI_DriveToLimitZ, (i32 limit, i32 wait), toLimit(ZA, limit))
FN(OI_SetUserLimitsEnabledZ, (i32 lo, i32 hi), ZA->uminOn = lo; ZA->umaxOn = hi)
FN(OI_GetUserLimitsEnabledZ, (i32 *lo, i32 *hi), *lo = ZA->uminOn; *hi = ZA->umaxOn)
FN(OI_SetFocusJoystick, (i32 left, i32 right), st.c.focusJoy[0] = left; st.c.focusJoy[1] = right)
FN(OI_ReadSyncZ, (u16 *field, double *z), *field = ++st.c.syncField; *z = ZA->pos)
FN(OI_SetPortZ, (const char *s), KEEP(st.c.zPort, s))
FN(OI_GetPortZ, (char *s, i32 len), PUT(s, len, st.c.zPort))

/* Job 11: what F has beyond T and S. */
FN(OI_DriveContinuousF, (i32 v), drive(FA, v))
FN(OI_DriveToLimitF, (i32 limit, i32 wait), toLimit(FA, limit))
FN(OI_GetUserLimitsEnabledF, (i32 *lo, i32 *hi), *lo = FA->uminOn; *hi = FA->umaxOn)

/* Job 18: unit conversions and counters. */
#define CONVERT(L, id) \
	FN(OI_MicronsToAbsolute##L, (double um, u32 *v), *v = (u32)steps(AX(id), um)) \
	FN(OI_MicronsToSteps##L, (double um, i32 *v), *v = (i32)steps(AX(id), um)) \
	FN(OI_AbsoluteToMicrons##L, (u32 count, double *um), *um = microns(AX(id), count)) \
	FN(OI_StepsToMicrons##L, (i32 count, double *um), *um = microns(AX(id), count))
CONVERT(X, OI_XAXIS)
CONVERT(Y, OI_YAXIS)
CONVERT(Z, OI_ZAXIS)
CONVERT(F, OI_FAXIS)
FN(OI_ReadCounters, (u32 *x, u32 *y, u32 *z, u32 *f), *x = count(XA); *y = count(YA); *z = count(ZA); *f = count(FA))
FN(OI_ReadCountersEx, (u32 *dsp, u32 *encoders), *dsp = st.c.dsp; *encoders = st.c.encoders)
/* The setter's pointers are read as input. */
FN(OI_SetCountersEx, (u32 *dsp, u32 *encoders), st.c.dsp = *dsp; st.c.encoders = *encoders)

/* Job 8: the piezo, from 0 to its range; its origin shifts what is read. */
static i32 piezoTo(double z)
{
	double abs = z + st.c.piezoOrigin;
	if (abs < 0 || abs > st.c.piezoRange)
		return OI_INVALIDARG;
	st.c.piezo = abs;
	return OI_OK;
}

FN(OI_IsPiezoFitted, (i32 *v), *v = 1)
FN(OI_SetPiezoZ, (double z), R(piezoTo(z)))
FN(OI_ReadPiezoZ, (double *z), *z = st.c.piezo - st.c.piezoOrigin)
FN(OI_SetPiezoOrigin, (void), st.c.piezoOrigin = st.c.piezo)
FN(OI_SetPiezoRange, (double v), CHK(v > 0); st.c.piezoRange = v)
FN(OI_GetPiezoRange, (double *v), *v = st.c.piezoRange)
FN(OI_GetPiezoLimits, (double *lo, double *hi), *lo = -st.c.piezoOrigin; *hi = st.c.piezoRange - st.c.piezoOrigin)
FN(OI_SetPiezoOriginDac, (i32 v), st.c.piezoDac = v)
FN(OI_GetPeizoOriginDac, (i32 *v), *v = st.c.piezoDac)
FN(OI_SetPiezoVoltageRange, (double lo, double hi), st.c.piezoVolts[0] = lo; st.c.piezoVolts[1] = hi)
FN(OI_GetPiezoVoltageRange, (double *lo, double *hi), *lo = st.c.piezoVolts[0]; *hi = st.c.piezoVolts[1])
FN(OI_InitPiezo, (i32 findLimits), st.c.piezo = st.c.piezoOrigin = 0)
SETGET(OI_SetPiezoDirection, OI_GetPiezoDirection, i32, st.c.piezoDir)
FN(OI_SweepPiezo, (u16 mode, u16 delay, double start, double finish, u16 events), CHK(piezoTo(start) == OI_OK);
	R(piezoTo(finish)))
SETGET(OI_SelectActiveFocusDevice, OI_GetActiveFocusDevice, i32, st.c.focusDevice)
SETGET(OI_SetFocusReadMode, OI_GetFocusReadMode, i32, st.c.focusReadMode)
FN(OI_SetPiezoADCSettings, (u16 lo, u16 hi, u16 threshold), st.c.piezoAdc[0] = lo; st.c.piezoAdc[1] = hi;
	st.c.piezoAdc[2] = threshold)
FN(OI_GetPiezoADCSettings, (u16 *lo, u16 *hi, u16 *threshold), *lo = st.c.piezoAdc[0]; *hi = st.c.piezoAdc[1];
	*threshold = st.c.piezoAdc[2])
SETGET(OI_SetPiezoDacChannel, OI_GetPiezoDacChannel, i32, st.c.piezoChan)

/* Job 9: DAC channels 1 to 4 and the DAC sweep. */
FN(OI_SetDAC, (u16 l1, u16 v1, u16 l2, u16 v2, u16 l3, u16 v3, u16 l4, u16 v4),
	u16 load[NDAC] = { l1, l2, l3, l4 }, v[NDAC] = { v1, v2, v3, v4 };
	for (int i = 0; i < NDAC; i++) if (load[i]) st.c.dac[i] = v[i])
FN(OI_ReadDAC, (u16 *v), memcpy(v, st.c.dac, sizeof st.c.dac))
FN(OI_SweepDAC, (u16 chan, u16 mode, u16 delay, u16 start, u16 finish, u16 events), CHK(IN(chan, 1, NDAC));
	st.c.dac[chan - 1] = finish)
/* dacSweep: enabled, slices, channel, trigger signal, trigger delay, timer value. */
FN(OI_SetDACSweep, (u16 slices, u16 chan, i32 step, u16 trigger, u16 delay, u16 timer), CHK(IN(chan, 1, NDAC));
	u16 *s = st.c.dacSweep; s[1] = slices; s[2] = chan; s[3] = trigger; s[4] = delay; s[5] = timer; st.c.dacStep = step)
FN(OI_GetDACSweep, (u16 *on, u16 *slices, u16 *chan, i32 *step, u16 *trigger, u16 *delay, u16 *delayCopy, u16 *timer),
	u16 *s = st.c.dacSweep; *on = s[0]; *slices = s[1]; *chan = s[2]; *step = st.c.dacStep; *trigger = s[3];
	*delay = *delayCopy = s[4]; *timer = s[5])
FN(OI_StartDACSweep, (i32 start), st.c.dacSweep[0] = start != 0)

/* Job 10: predictive Z, a plane z = a x + b y + c. */
static double determinant(double m[3][4], int column)
{
	double a[3][3];
	for (int i = 0; i < 3; i++)
		for (int j = 0; j < 3; j++)
			a[i][j] = m[i][j == column ? 3 : j];
	return a[0][0] * (a[1][1] * a[2][2] - a[1][2] * a[2][1]) - a[0][1] * (a[1][0] * a[2][2] - a[1][2] * a[2][0])
		+ a[0][2] * (a[1][0] * a[2][1] - a[1][1] * a[2][0]);
}

/* Keeps the points and fits the plane to them by least squares. */
static i32 fit(i32 n, const double *x, const double *y, const double *z)
{
	double m[3][4] = { { 0 } };
	if (n < 3 || n > MAXP)
		return OI_INVALIDARG;
	for (int i = 0; i < n; i++)
	{
		double r[3] = { x[i], y[i], 1 };
		for (int j = 0; j < 3; j++)
		{
			for (int k = 0; k < 3; k++)
				m[j][k] += r[j] * r[k];
			m[j][3] += r[j] * z[i];
		}
	}
	double d = determinant(m, -1);
	if (fabs(d) < 1e-9)
		return OI_INVALIDARG;
	memmove(st.c.px, x, n * sizeof *x);
	memmove(st.c.py, y, n * sizeof *y);
	memmove(st.c.pz, z, n * sizeof *z);
	st.c.np = n;
	st.c.pa = determinant(m, 0) / d;
	st.c.pb = determinant(m, 1) / d;
	st.c.pc = determinant(m, 2) / d;
	st.c.pValid = 1;
	return OI_OK;
}

static double plane(double x, double y)
{
	return st.c.pa * x + st.c.pb * y + st.c.pc;
}

/* The prediction at (x, y): the plane plus the offset, 0 while no plane is valid. */
static double predict(double x, double y)
{
	return st.c.pValid ? plane(x, y) + st.c.pOffset : 0;
}

static double side(double x, double y, int i, int j)
{
	return (st.c.px[j] - st.c.px[i]) * (y - st.c.py[i]) - (st.c.py[j] - st.c.py[i]) * (x - st.c.px[i]);
}

/* Three points are read as input from the caller's arrays. */
FN(OI_SetPredictiveZ, (double *x, double *y, double *z), R(fit(3, x, y, z)))
FN(OI_GetPredictiveZ, (double x, double y, double *z, i32 *status), *z = predict(x, y); *status = !st.c.pValid)
SETGET(OI_SetPredictiveFlag, OI_GetPredictiveFlag, i32, st.c.pFlag)
FN(OI_SetAutoPredictiveZ, (i32 on), st.c.pAuto = on)
FN(OI_GetAutoPredictiveZ, (i32 *on, i32 *valid, double *z), *on = st.c.pAuto; *valid = st.c.pValid;
	*z = predict(XA->pos, YA->pos))
/* The plane through (x1, y1, z1) with the normal (a, b, c). */
FN(OI_SetAutoPredictiveZParams, (double x1, double y1, double z1, double a, double b, double c), CHK(c != 0);
	double *p = st.c.autoParams; p[0] = x1; p[1] = y1; p[2] = z1; p[3] = a; p[4] = b; p[5] = c;
	st.c.pa = -a / c; st.c.pb = -b / c; st.c.pc = z1 + (a * x1 + b * y1) / c; st.c.pValid = 1)
FN(OI_GetAutoPredictiveZParams, (i32 *on, i32 *valid, double *x1, double *y1, double *z1, double *a, double *b,
	double *c), double *p = st.c.autoParams; *on = st.c.pAuto; *valid = st.c.pValid; *x1 = p[0]; *y1 = p[1]; *z1 = p[2];
	*a = p[3]; *b = p[4]; *c = p[5])
FN(OI_InvalidatePredictiveZ, (void), st.c.pValid = 0)
SETGET(OI_SetPredictiveZOffset, OI_GetPredictiveZOffset, double, st.c.pOffset)
/* nPoints points are read as input from the caller's arrays. */
FN(OI_SetMultiPredictiveZ, (i32 method, i32 n, double *x, double *y, double *z),
	CHK(IN(method, OI_PF_MULTI_PLANE, OI_PF_TRIANGULATE)); i32 r = fit(n, x, y, z);
	if (r == OI_OK) st.c.pMethod = method; R(r))
/* Writes the model's points into the caller's arrays. */
FN(OI_GetMultiPredictiveZ, (i32 *method, i32 *n, double *x, double *y, double *z), *method = st.c.pMethod;
	*n = st.c.np; memcpy(x, st.c.px, st.c.np * sizeof *x); memcpy(y, st.c.py, st.c.np * sizeof *y);
	memcpy(z, st.c.pz, st.c.np * sizeof *z))
FN(OI_UpdatePredictiveZ, (i32 option), R(fit(st.c.np, st.c.px, st.c.py, st.c.pz)))
/* One domain: the triangle of the first three points. */
FN(OI_GetPredictiveZDomains, (i32 *n, double *ax, double *ay, double *bx, double *by, double *cx, double *cy),
	*n = st.c.np >= 3; *ax = st.c.px[0]; *ay = st.c.py[0]; *bx = st.c.px[1]; *by = st.c.py[1]; *cx = st.c.px[2];
	*cy = st.c.py[2])
FN(OI_GetCoincDomain, (double x, double y, i32 *v), double s0 = side(x, y, 0, 1), s1 = side(x, y, 1, 2),
	s2 = side(x, y, 2, 0);
	*v = st.c.np >= 3 && ((s0 >= 0 && s1 >= 0 && s2 >= 0) || (s0 <= 0 && s1 <= 0 && s2 <= 0)) ? 0 : -1)
FN(OI_GetPredictiveZMethodCount, (i32 *v), *v = 4)
FN(OI_GetPredictiveZMethodInfo, (i32 i, i32 *id, char *s, i32 len),
	CHK(IN(i, OI_PF_MULTI_PLANE, OI_PF_TRIANGULATE)); *id = i; PUT(s, len, methodNames[i]))

/* Job 14: autofocus over a sample whose surface lies at Z = 0, or on the valid predictive plane. */
static double focusScore(double z)
{
	double surface = st.c.pValid ? plane(XA->pos, YA->pos) : 0;
	return 1000 / (1 + fabs(z - surface));
}

/* Samples Z from half the range below to half above, at the step, and ends at the best. */
static i32 autoFocus(double range, double step, i32 samples)
{
	if (step <= 0 || range < 0)
		return OI_INVALIDARG;
	i32 n = samples > 0 ? samples : (i32)floor(range / step + 1e-9) + 1, best = 0;
	if (n > MAXS)
		return OI_INVALIDARG;
	for (int i = 0; i < n; i++)
	{
		st.c.profileZ[i] = ZA->pos - range / 2 + i * step;
		st.c.profile[i] = focusScore(st.c.profileZ[i]);
		if (st.c.profile[i] > st.c.profile[best])
			best = i;
	}
	st.c.nProfile = n;
	st.c.afDone = 1;
	st.c.afOk = best > 0 && best < n - 1;
	return go(OI_ZAXIS, 1, &st.c.profileZ[best], 0);
}

FN(OI_SetAutoFocus, (double range, i32 speed, i32 tolerance), st.c.afRange = range; st.c.afSpeed = speed;
	st.c.afTol = tolerance)
FN(OI_GetAutoFocus, (double *range, i32 *speed, i32 *tolerance), *range = st.c.afRange; *speed = st.c.afSpeed;
	*tolerance = st.c.afTol)
FN(OI_SetAutoFocusEx, (double range, i32 speed, i32 tolerance, double step), st.c.afRange = range;
	st.c.afSpeed = speed; st.c.afTol = tolerance; st.c.afStep = step)
FN(OI_GetAutoFocusEx, (double *range, i32 *speed, i32 *tolerance, double *step), *range = st.c.afRange;
	*speed = st.c.afSpeed; *tolerance = st.c.afTol; *step = st.c.afStep)
FN(OI_AutoFocus, (void), R(autoFocus(st.c.afRange, st.c.afStep, 0)))
FN(OI_AutoFocusEx, (double range, i32 speed, i32 tolerance), R(autoFocus(range, st.c.afStep, 0)))
FN(OI_AutoFocus_Step, (double range, i32 speed, i32 tolerance, double step), R(autoFocus(range, step, 0)))
FN(OI_AutoFocus_Fine, (double range, i32 samples, double step), CHK(samples > 0); R(autoFocus(range, step, samples)))
SETGET(OI_SetAutoFocusThreshold, OI_GetAutoFocusThreshold, u16, st.c.afThresh)
FN(OI_ReadFocusScore, (double *v), *v = focusScore(ZA->pos))
FN(OI_ReadFocusScoreEx, (double *v, double *z), *v = focusScore(ZA->pos); *z = ZA->pos)
/* Writes up to size scores and Z positions into the caller's arrays. */
FN(OI_ReadFocusProfile, (double *scores, double *z, i32 size, i32 *n), CHK(size > 0);
	*n = size < st.c.nProfile ? size : st.c.nProfile;
	for (int i = 0; i < *n; i++) scores[i] = st.c.profile[i], z[i] = st.c.profileZ[i])
FN(OI_RequestAutoFocusStatus, (u16 *finished, u16 *success, u16 *n), *finished = (u16)st.c.afDone;
	*success = (u16)st.c.afOk; *n = (u16)st.c.nProfile)
/* Bit 0: finished; bit 1: succeeded. */
FN(OI_RequestFocusStatus, (u16 *v), *v = (u16)(st.c.afDone | st.c.afOk << 1))
FN(OI_WaitForAutoFocus, (void), (void)0)
SETGET(OI_SetAutoFocusMode, OI_GetAutoFocusMode, i32, st.c.afMode)
SETGET(OI_SetAutoFocusMethod, OI_GetAutoFocusMethod, i32, st.c.afMethod)
SETGET(OI_SetFineFocusSamples, OI_GetFineFocusSamples, i32, st.c.fineSamples)

/* Job 15: video measurements of the window, camera sync, DC1 registers, digital autofocus. */
static u32 windowArea(void)
{
	return (u32)abs((st.c.window[1] - st.c.window[0]) * (st.c.window[3] - st.c.window[2]));
}

static u16 windowChord(void)
{
	return (u16)abs(st.c.window[1] - st.c.window[0]);
}

FN(OI_SetVideoSettings, (i32 evenPhase, i32 evenThreshold, i32 oddPhase, i32 oddThreshold), i32 *v = st.c.video;
	v[0] = evenPhase; v[1] = evenThreshold; v[2] = oddPhase; v[3] = oddThreshold)
FN(OI_GetVideoSettings, (i32 *evenPhase, i32 *evenThreshold, i32 *oddPhase, i32 *oddThreshold), i32 *v = st.c.video;
	*evenPhase = v[0]; *evenThreshold = v[1]; *oddPhase = v[2]; *oddThreshold = v[3])
FN(OI_ReadVideoData, (u16 *status, u32 *area, u16 *chord, u16 *gradient), *status = VIDEO_STATUS; *area = VIDEO_AREA;
	*chord = VIDEO_CHORD; *gradient = VIDEO_GRADIENT)
FN(OI_ReadVideoResults, (i32 mode, u32 *area, u16 *chord), *area = windowArea(); *chord = windowChord())
FN(OI_ReadVideoResultsEx, (i32 mode, u32 *area, u16 *chord, u16 *gradient), *area = windowArea(); *chord = windowChord();
	*gradient = (u16)lround(focusScore(ZA->pos)))
FN(OI_ReadVideoResultsXYZF, (i32 mode, double *result, double *positions), *result = focusScore(ZA->pos);
	for (int i = 0; i < 4; i++) positions[i] = AX(OI_XAXIS + i)->pos)
FN(OI_ReadVideoResultsZ, (i32 mode, double *result, double *z), *result = focusScore(ZA->pos); *z = ZA->pos)
FN(OI_ReadVideoResultsXY, (i32 mode, double *result, double *x, double *y), *result = focusScore(ZA->pos);
	*x = XA->pos; *y = YA->pos)
FN(OI_IsVideoDetected, (i32 *v), *v = 1)
FN(OI_SetVideoWindow, (i32 x0, i32 x1, i32 y0, i32 y1), i32 *w = st.c.window; w[0] = x0; w[1] = x1; w[2] = y0; w[3] = y1)
FN(OI_GetVideoWindow, (i32 *x0, i32 *x1, i32 *y0, i32 *y1), i32 *w = st.c.window; *x0 = w[0]; *x1 = w[1]; *y0 = w[2];
	*y1 = w[3])
FN(OI_SetCameraSyncMode, (u16 mode, u16 field), st.c.camMode = mode; st.c.camField = field)
FN(OI_GetCameraSyncMode, (u16 *mode, u16 *field), *mode = st.c.camMode; *field = st.c.camField)
/* The setter's pointer is read as input. */
FN(OI_SetDC1Registers, (u16 *v), st.c.dc1 = *v)
FN(OI_GetDC1Registers, (u16 *v), *v = st.c.dc1)
FN(OI_SetDigitalAutofocus, (i32 on, u16 interval, i16 pulse), st.c.dafOn = on; st.c.dafInterval = interval;
	st.c.dafPulse = pulse)
FN(OI_GetDigitalAutofocus, (i32 *on, u16 *interval, i16 *pulse), *on = st.c.dafOn; *interval = st.c.dafInterval;
	*pulse = st.c.dafPulse)

/* Job 12: filter changers 1 to 4, filter positions 1 to the count. */
#define FC FilterChanger *f = &st.c.fc[st.c.filterChanger - 1]
#define FILTER(p) FC; CHK(IN(p, 1, f->count))
#define CHANGER(n) CHK(IN(n, 1, NFC)); FilterChanger *f = &st.c.fc[(n) - 1]
#define FCPAIR(name, field) FN(OI_SetFilterChanger##name, (i32 n, i32 v), CHANGER(n); f->field = v) \
	FN(OI_GetFilterChanger##name, (i32 n, i32 *v), CHANGER(n); *v = f->field)
FCPAIR(Config, config)
FCPAIR(Cruise, cruise)
FCPAIR(Ramp, ramp)
FN(OI_SetFilterCount, (i32 n), FC; CHK(IN(n, 1, NFILT)); f->count = n; if (f->pos > n) f->pos = n)
FN(OI_GetFilterCount, (i32 *v), FC; *v = f->count)
FN(OI_DeleteFilter, (i32 p), FILTER(p); i32 after = f->count - p;
	memmove(f->name[p - 1], f->name[p], after * sizeof f->name[0]);
	memmove(f->desc[p - 1], f->desc[p], after * sizeof f->desc[0]);
	memmove(&f->offset[p - 1], &f->offset[p], after * sizeof f->offset[0]);
	f->count--; if (f->pos > p || f->pos > f->count) f->pos--)
FN(OI_MoveToFilter, (i32 p, i32 wait), FILTER(p); f->pos = p)
FN(OI_SetFilterLocation, (i32 p), FILTER(p); f->pos = p)
FN(OI_GetFilterPosition, (i32 *v), FC; *v = f->pos)
FN(OI_WaitForStoppedFilter, (void), (void)0)
FN(OI_InitFilterChanger, (i32 method, double unitsPerRev), FC; f->unitsPerRev = unitsPerRev; f->pos = 1;
	f->home = method == OI_FILTER_INIT_HOME; f->homeL = f->homeR = f->home ? f->homeOffset : 0)
FN(OI_SetFilterHomeOffset, (double v), FC; f->homeOffset = v)
FN(OI_GetFilterHomeOffset, (double *v), FC; *v = f->homeOffset)
FN(OI_ReadFilterHomeInfo, (i32 *found, double *left, double *right), FC; *found = f->home; *left = f->homeL;
	*right = f->homeR)
FN(OI_ClearFilterHomeInfo, (void), FC; f->home = 0; f->homeL = f->homeR = 0)
FN(OI_ReadFilterChangerInfo, (double *unitsPerRev, double *spacing), FC; *unitsPerRev = f->unitsPerRev;
	*spacing = f->unitsPerRev / f->count)
FN(OI_SetFilterName, (i32 p, const char *s), FILTER(p); KEEP(f->name[p - 1], s))
FN(OI_GetFilterName, (i32 p, char *s, i32 len), FILTER(p); PUT(s, len, f->name[p - 1]))
FN(OI_SetFilterDescription, (i32 p, const char *s), FILTER(p); KEEP(f->desc[p - 1], s))
FN(OI_GetFilterDescription, (i32 p, char *s, i32 len), FILTER(p); PUT(s, len, f->desc[p - 1]))
FN(OI_SetFilterOffset, (i32 p, double v), FILTER(p); f->offset[p - 1] = v)
FN(OI_GetFilterOffset, (i32 p, double *v), FILTER(p); *v = f->offset[p - 1])
FN(OI_SelectFilterChanger, (i32 n), CHK(IN(n, 1, NFC)); st.c.filterChanger = n)
FN(OI_GetFilterChanger, (i32 *v), *v = st.c.filterChanger)
FN(OI_GetFilterChangerCount, (i32 *v), *v = NFC)
FN(OI_SetFilterChangerInfo, (i32 n, i32 card, i32 id), CHANGER(n); CARD(card); if (!IN(id, 1, NAXES)) R(OI_ILLEGALAXIS);
	f->card = card; f->axis = id)
FN(OI_GetFilterChangerInfo, (i32 n, i32 *card, i32 *id), CHANGER(n); *card = f->card; *id = f->axis)
FN(OI_IsFilterChangerDetected, (i32 n, i32 *v), CHANGER(n); (void)f; *v = 1)

/* Job 13: shutters 1 to 4, open 1 or closed 0. */
#define SHUTTER(n) CHK(IN(n, 1, NSHUT))
FN(OI_SetShutter, (i32 p, i32 n), SHUTTER(n); CHK(IN(p, 0, 1)); st.c.shutter[n - 1] = p)
FN(OI_GetShutter, (i32 *p, i32 n), SHUTTER(n); *p = st.c.shutter[n - 1])
FN(OI_SetShutterMulti, (i32 states, i32 mask),
	for (int i = 0; i < NSHUT; i++) if (mask >> i & 1) st.c.shutter[i] = states >> i & 1)
FN(OI_GetShutterMulti, (i32 *states), *states = 0; for (int i = 0; i < NSHUT; i++) *states |= st.c.shutter[i] << i)
FN(OI_SetShutterEx, (i32 *shutters, u16 *values), SHUTTER(shutters[0]); SHUTTER(shutters[1]);
	CHK(values[0] <= 1 && values[1] <= 1); st.c.shutter[shutters[0] - 1] = values[0];
	st.c.shutter[shutters[1] - 1] = values[1])
FN(OI_SetShutterPolarity, (i32 n, i32 v), SHUTTER(n); st.c.shutterPol[n - 1] = v)
FN(OI_GetShutterPolarity, (i32 n, i32 *v), SHUTTER(n); *v = st.c.shutterPol[n - 1])
FN(OI_IsShutterMoving, (i32 n, i32 *v), SHUTTER(n); *v = 0)
FN(OI_WaitForShutter, (i32 n), SHUTTER(n))
FN(OI_SetShutterPosition, (i32 n, double v), SHUTTER(n); CHK(IN(v, 0, 100)); st.c.shutterPct[n - 1] = v)
FN(OI_GetShutterPosition, (i32 n, double *v), SHUTTER(n); *v = st.c.shutterPct[n - 1])
FN(OI_SetShutterOpenPercent, (i32 n, double v), SHUTTER(n); CHK(IN(v, 0, 100)); st.c.shutterPct[n - 1] = v)
FN(OI_GetShutterOpenPercent, (i32 n, double *v), SHUTTER(n); *v = st.c.shutterPct[n - 1])
FN(OI_InitShutter, (i32 n), SHUTTER(n); st.c.shutter[n - 1] = 0)
FN(OI_SetShutterAxis, (i32 n, i32 id), SHUTTER(n); if (!IN(id, 1, NAXES)) R(OI_ILLEGALAXIS); st.c.shutterAxis[n - 1] = id)

/* Job 22: the objective turret, lenses 1 to the count. */
#define LENS(p) CHK(IN(p, 1, st.c.lensCount))
FN(OI_SelectLensByMag, (double mag, i32 *found), *found = 0;
	for (int i = 0; i < st.c.lensCount && !*found; i++) if (st.c.lensMag[i] == mag) st.c.lens = i + 1, *found = 1)
FN(OI_HaltTurret, (void), (void)0)
FN(OI_GetLensCount, (i32 *v), *v = st.c.lensCount)
FN(OI_SetLensCount, (i32 n), CHK(IN(n, 1, NLENS)); st.c.lensCount = n; if (st.c.lens > n) st.c.lens = n)
FN(OI_GetLensPos, (i32 *v), *v = st.c.lens)
FN(OI_MoveToLens, (i32 p), LENS(p); st.c.lens = p)
FN(OI_GetLensMicroStepPos, (i32 p, i32 *v), LENS(p);
	*v = (i32)lround(st.c.turretFirst + (p - 1) * st.c.turretUnits / st.c.lensCount))
FN(OI_SetLensMag, (i32 p, double v), LENS(p); st.c.lensMag[p - 1] = v)
FN(OI_GetLensMag, (i32 p, double *v), LENS(p); *v = st.c.lensMag[p - 1])
FN(OI_SetLensName, (i32 p, const char *s), LENS(p); KEEP(st.c.lensName[p - 1], s))
FN(OI_GetLensName, (i32 p, char *s, i32 len), LENS(p); PUT(s, len, st.c.lensName[p - 1]))
FN(OI_SetLensNA, (i32 p, double v), LENS(p); st.c.lensNA[p - 1] = v)
FN(OI_GetLensNA, (i32 p, double *v), LENS(p); *v = st.c.lensNA[p - 1])
FN(OI_InitTurret, (i32 method, i32 n, double unitsPerRev, double first), CHK(IN(n, 1, NLENS)); st.c.lensCount = n;
	st.c.turretUnits = unitsPerRev; st.c.turretFirst = first; st.c.lens = 1)
FN(OI_SetActiveLensCachedValue, (i32 p), LENS(p); st.c.lensCache = p; st.c.lensCacheSet = 1)
FN(OI_GetActiveLensCachedValue, (i32 *p, i32 *set), *p = st.c.lensCache; *set = st.c.lensCacheSet)
FN(OI_GetLensPosEx, (i32 *p, i32 forceRead), *p = forceRead || !st.c.lensCacheSet ? st.c.lens : st.c.lensCache)

/* Job 23: lamp channels 1 and 2, top lens, apertures 1 and 2, contrast modes 1 to 4. */
#define LAMP(n, v) CHK(IN(n, 1, NLAMP) && IN(v, 0, 100))
FN(OI_SetLamp, (i32 n, double v), LAMP(n, v); st.c.lamp[n - 1] = v)
FN(OI_GetLamp, (i32 n, double *v), LAMP(n, 0); *v = st.c.lamp[n - 1])
FN(OI_SetLampChannel, (i32 n), LAMP(n, 0); st.c.lampChan = n)
FN(OI_GetLampChannel, (i32 *v), *v = st.c.lampChan)
FN(OI_SetLampIntensity, (double v), LAMP(st.c.lampChan, v); st.c.lamp[st.c.lampChan - 1] = v)
FN(OI_GetLampIntensity, (double *v), *v = st.c.lamp[st.c.lampChan - 1])
SETGET(OI_SetTopLens, OI_GetTopLens, i32, st.c.topLens)
FN(OI_SetAperture, (i32 n, double v), CHK(IN(n, 1, 2)); st.c.aperture[n - 1] = v)
FN(OI_GetAperture, (i32 n, double *v), CHK(IN(n, 1, 2)); *v = st.c.aperture[n - 1])
FN(OI_GetContrastModeCount, (i32 *v), *v = NMODES)
FN(OI_GetContrastMode, (i32 *v), *v = st.c.contrast)
FN(OI_SetContrastMode, (i32 m, i32 wait), CHK(IN(m, 1, NMODES)); st.c.contrast = m)
FN(OI_GetContrastModeName, (i32 m, char *s, i32 len), CHK(IN(m, 1, NMODES)); PUT(s, len, modeNames[m - 1]))

/* Job 24: changers 1 to 4, each with components 1 to 2, positions 1 to 6 and two multi values. */
#define CHG(n) CHK(IN(n, 1, NCHG)); Changer *c = &st.c.ch[(n) - 1]
#define MV(i) CHK(IN(i, 0, NMV - 1))

static i32 changerType(const Changer *c)
{
	i32 k = c->component;
	if (!c->configured)
		return OI_CHANGER_TYPE_NONE;
	if (k == OI_CFG_FILTER1 || IN(k, OI_CFG_FILTER2, OI_CFG_FILTER8))
		return OI_CHANGER_TYPE_FILTER;
	if (IN(k, OI_CFG_SHUTTER1, OI_CFG_SHUTTER4))
		return OI_CHANGER_TYPE_SHUTTER;
	return k == OI_CFG_LAMP1 || k == OI_CFG_LAMP2 ? OI_CHANGER_TYPE_LAMP : OI_CHANGER_TYPE_USER;
}

FN(OI_ChangerGetCount, (i32 *v), *v = NCHG)
FN(OI_ChangerSetController, (i32 n, i32 control), CHG(n); c->controller = control)
FN(OI_ChangerConfigure, (i32 n, i32 control, i32 k, i32 option), CHG(n); c->controller = control; c->component = k;
	c->option = option; c->configured = 1)
FN(OI_ChangerGetConfiguration, (i32 n, i32 *control, i32 *k, i32 *option), CHG(n); *control = c->controller;
	*k = c->component; *option = c->option)
FN(OI_ChangerSetName, (i32 n, const char *s), CHG(n); KEEP(c->name, s))
FN(OI_ChangerGetName, (i32 n, char *s, i32 len), CHG(n); PUT(s, len, c->name))
FN(OI_ChangerIsConfigured, (i32 n, i32 *v), CHG(n); *v = c->configured)
FN(OI_ChangerGetType, (i32 n, i32 *v), CHG(n); *v = changerType(c))
FN(OI_ChangerGetComponentCount, (i32 n, i32 *v), CHG(n); (void)c; *v = NSUB)
FN(OI_ChangerGetComponentName, (i32 n, i32 k, char *s, i32 len), CHG(n); (void)c; CHK(IN(k, 1, NSUB)); char t[TEXT];
	snprintf(t, sizeof t, "Component %d", (int)k); PUT(s, len, t))
FN(OI_ChangerSelectComponent, (i32 n, i32 k), CHG(n); CHK(IN(k, 1, NSUB)); c->selected = k)
FN(OI_ChangerGetSelectedComponent, (i32 n, i32 *v), CHG(n); *v = c->selected)
FN(OI_ChangerIsComponentAvailable, (i32 n, i32 k, i32 *v), CHG(n); (void)c; CHK(IN(k, 1, NSUB)); *v = 1)
FN(OI_ChangerGetPositionName, (i32 n, i32 p, char *s, i32 len), CHG(n); (void)c; CHK(IN(p, 1, NPOS)); char t[TEXT];
	snprintf(t, sizeof t, "Position %d", (int)p); PUT(s, len, t))
FN(OI_ChangerGetPositionCount, (i32 n, i32 *v), CHG(n); (void)c; *v = NPOS)
FN(OI_ChangerGetPositionRange, (i32 n, i32 *lo, i32 *hi), CHG(n); (void)c; *lo = 1; *hi = NPOS)
FN(OI_ChangerMoveTo, (i32 n, i32 p, i32 wait), CHG(n); CHK(IN(p, 1, NPOS)); c->pos = p)
FN(OI_ChangerReadPosition, (i32 n, i32 *v), CHG(n); *v = c->pos)
FN(OI_ChangerIsMoving, (i32 n, i32 *v), CHG(n); (void)c; *v = 0)
FN(OI_ChangerInit, (i32 n), CHG(n); c->pos = 1)
FN(OI_ChangerOpen, (i32 n), CHG(n); c->open = 1)
FN(OI_ChangerGetMultiValueCount, (i32 n, i32 *v), CHG(n); (void)c; *v = NMV)
FN(OI_ChangerGetMultiValueName, (i32 n, i32 i, char *s, i32 len), CHG(n); (void)c; MV(i); PUT(s, len, mvNames[i]))
FN(OI_ChangerGetMultiValuePositionCount, (i32 n, i32 i, i32 *v), CHG(n); (void)c; MV(i); *v = mvMax[i] - mvMin[i] + 1)
FN(OI_ChangerGetMultiValuePositionRange, (i32 n, i32 i, i32 *lo, i32 *hi), CHG(n); (void)c; MV(i); *lo = mvMin[i];
	*hi = mvMax[i])
FN(OI_ChangerGetMultiValuePositionName, (i32 n, i32 i, i32 p, char *s, i32 len), CHG(n); (void)c; MV(i);
	CHK(IN(p, mvMin[i], mvMax[i])); char t[TEXT];
	if (mvTypes[i] == OI_CHANGER_TYPE_ONOFF) snprintf(t, sizeof t, "%s", p ? "On" : "Off");
	else snprintf(t, sizeof t, "Channel %d", (int)p); PUT(s, len, t))
FN(OI_ChangerGetMultiValueType, (i32 n, i32 i, i32 *v), CHG(n); (void)c; MV(i); *v = mvTypes[i])
/* The arrays hold ten values; the first NMV are this changer's. */
FN(OI_ChangerMultiValueMoveTo, (i32 n, i32 *p, i32 wait), CHG(n);
	for (int i = 0; i < NMV; i++) CHK(IN(p[i], mvMin[i], mvMax[i]));
	for (int i = 0; i < NMV; i++) c->mv[i] = p[i])
FN(OI_ChangerMultiValueReadPosition, (i32 n, i32 *p), CHG(n); for (int i = 0; i < 10; i++) p[i] = i < NMV ? c->mv[i] : 0)
FN(OI_ChangerMultiValueMoveToEx, (i32 n, i32 i, i32 p, i32 wait), CHG(n); MV(i); CHK(IN(p, mvMin[i], mvMax[i]));
	c->mv[i] = p)
FN(OI_ChangerMultiValueReadPositionEx, (i32 n, i32 i, i32 *p), CHG(n); MV(i); *p = c->mv[i])

/* Job 19: settings and positions files. */
static i32 save(const char *file, const void *data, size_t size)
{
	FILE *f = file ? fopen(file, "wb") : NULL;
	if (!f)
		return OI_FAILED;
	size_t written = fwrite(data, size, 1, f);
	return fclose(f) == 0 && written == 1 ? OI_OK : OI_FAILED;
}

/* Reads a file of exactly size bytes into data. */
static i32 load(const char *file, void *data, size_t size)
{
	FILE *f = file ? fopen(file, "rb") : NULL;
	if (!f)
		return OI_FAILED;
	int ok = fseek(f, 0, SEEK_END) == 0 && ftell(f) == (long)size && fseek(f, 0, SEEK_SET) == 0
		&& fread(data, size, 1, f) == 1;
	fclose(f);
	return ok ? OI_OK : OI_FAILED;
}

static i32 savePositions(const char *file)
{
	double p[NAXES];
	for (int i = 0; i < NAXES; i++)
		p[i] = st.c.ax[i].pos;
	return save(file, p, sizeof p);
}

static i32 loadPositions(const char *file)
{
	double p[NAXES];
	i32 r = load(file, p, sizeof p);
	for (int i = 0; r == OI_OK && i < NAXES; i++)
		st.c.ax[i].pos = p[i];
	return r;
}

FN(OI_SaveSettings, (const char *file), R(save(file, &st.c, sizeof st.c)))
FN(OI_LoadSettings, (const char *file), R(load(file, &st.c, sizeof st.c)))
FN(OI_SaveSettingsEx, (const char *file, i32 n), COMP(n); (void)k; R(save(file, &st.c, sizeof st.c)))
FN(OI_LoadSettingsEx, (const char *file, i32 n), COMP(n); (void)k; R(load(file, &st.c, sizeof st.c)))
FN(OI_SavePositions, (const char *file), R(savePositions(file)))
FN(OI_LoadPositions, (const char *file), R(loadPositions(file)))
SETGET(OI_SetAutoSaveEnabled, OI_GetAutoSaveEnabled, i32, st.c.autoSave)

/* Job 20: last error and logging. */
static i32 logLine(const char *text)
{
	FILE *f;
	if (!st.c.logOn || !st.c.logFile[0])
		return OI_OK;
	if (!(f = fopen(st.c.logFile, "a")))
		return OI_FAILED;
	fprintf(f, "%s\n", text ? text : "");
	return fclose(f) == 0 ? OI_OK : OI_FAILED;
}

FN(OI_GetLastError, (i32 *cmd, i32 *code, char *s, i32 len), *cmd = st.last.cmd; *code = st.last.code;
	PUT(s, len, st.last.desc))
FN(OI_EnableMsgReportDlg, (i32 on), st.c.msgDlg = on)
FN(OI_EnableErrorLogging, (i32 on, i32 level, const char *file), st.c.logOn = on; st.c.logLevel = level;
	KEEP(st.c.logFile, file))
FN(OI_WriteToErrorLog, (const char *text), R(logLine(text)))
FN(OI_AddLogText, (const char *text, i32 level), R(logLine(text)))
FN(OI_ShowLogWindow, (void), st.c.logVisible = 1)
FN(OI_HideLogWindow, (void), st.c.logVisible = 0)
FN(OI_CloseLogWindow, (void), st.c.logVisible = 0)
FN(OI_IsLogWindowVisible, (i32 *v), *v = st.c.logVisible)
/* The simulated log window has no handle of its own: 1 while it is shown, else 0. */
FN(OI_GetLogWindowHandle, (void **v), *v = (void *)(intptr_t)st.c.logVisible)
FN(OI_ClearLogList, (void), (void)0)
SETGET(OI_SetShowLogWindowOnStartup, OI_GetShowLogWindowOnStartup, i32, st.c.logOnStartup)
SETGET(OI_EnableLogging, OI_IsLoggingEnabled, i32, st.c.logOn)
SETGET(OI_SetLoggingLevel, OI_GetLoggingLevel, i32, st.c.logLevel)

/* Jobs 25 and 26: the crest_ and ldi_ units, simulated only, opened while enabled in simulation mode. */
#define LINKED(u) if (!u.link.open) R(OI_FAILED)
#define LINK(P, u) \
	i32 P##_enable(i32 on) { u.link.enabled = on; R(OI_OK); } \
	i32 P##_is_enabled(i32 *on) { *on = u.link.enabled != 0; R(OI_OK); } \
	i32 P##_enable_sim(i32 on) { u.link.sim = on; R(OI_OK); } \
	i32 P##_set_port(const char *s) { KEEP(u.link.port, s); R(OI_OK); } \
	i32 P##_get_port(char *s, i32 len) { PUT(s, len, u.link.port); } \
	i32 P##_baud_rate(i32 baud) { u.link.baud = baud; R(OI_OK); } \
	i32 P##_open(void) { if (!u.link.enabled || !u.link.sim) R(OI_NOHARDWARE); u.link.open = 1; R(OI_OK); } \
	i32 P##_close(void) { LINKED(u); u.link.open = 0; R(OI_OK); }
LINK(crest, st.crest)
LINK(ldi, st.ldi)

/* crest_ positions: emission, excitation, disk, dichroic. */
#define CREST(name, i) i32 crest_set_##name##_position(i32 p) { LINKED(st.crest); st.crest.pos[i] = p; R(OI_OK); } \
	i32 crest_get_##name##_position(i32 *p) { LINKED(st.crest); *p = st.crest.pos[i]; R(OI_OK); }
CREST(emission, 0)
CREST(excitation, 1)
CREST(disk, 2)
CREST(dichroic, 3)

static i32 crestPositions(char *s, i32 len)
{
	char t[TEXT];
	i32 *p = st.crest.pos;
	snprintf(t, sizeof t, "%d,%d,%d,%d", (int)p[0], (int)p[1], (int)p[2], (int)p[3]);
	return put(s, len, t);
}

i32 crest_version(char *s, i32 len)
{
	LINKED(st.crest);
	PUT(s, len, CREST_VERSION);
}

i32 crest_set_disk_spin(i32 on)
{
	LINKED(st.crest);
	st.crest.spin = on != 0;
	R(OI_OK);
}

i32 crest_get_disk_spin(i32 *on)
{
	LINKED(st.crest);
	*on = st.crest.spin;
	R(OI_OK);
}

i32 crest_home(char *s, i32 len)
{
	LINKED(st.crest);
	for (int i = 0; i < 4; i++)
		st.crest.pos[i] = 1;
	R(crestPositions(s, len));
}

i32 crest_query(char *s, i32 len)
{
	LINKED(st.crest);
	R(crestPositions(s, len));
}

/* ldi_ channels 0 to 5, each at a fixed wavelength. */
#define LDI(i) LINKED(st.ldi); CHK(IN(i, 0, NLDI - 1))

i32 ldi_set_functional_mode(i32 run)
{
	LINKED(st.ldi);
	st.ldi.mode = run != 0;
	R(OI_OK);
}

i32 ldi_get_functional_mode(i32 *mode)
{
	LINKED(st.ldi);
	*mode = st.ldi.mode;
	R(OI_OK);
}

i32 ldi_configure_channels(i32 *n)
{
	LINKED(st.ldi);
	*n = NLDI;
	R(OI_OK);
}

i32 ldi_get_configuration(char *s, i32 len)
{
	char t[TEXT] = "";
	LINKED(st.ldi);
	for (int i = 0; i < NLDI; i++)
		snprintf(t + strlen(t), sizeof t - strlen(t), "%s%d", i ? "," : "", (int)wavelengths[i]);
	PUT(s, len, t);
}

i32 ldi_get_channel_info(i32 i, i32 *nm)
{
	LDI(i);
	*nm = wavelengths[i];
	R(OI_OK);
}

i32 ldi_set_channel_state(i32 i, i32 open, i32 closeOthers)
{
	LDI(i);
	for (int j = 0; j < NLDI; j++)
		if (j == i || closeOthers)
			st.ldi.state[j] = j == i && open;
	R(OI_OK);
}

i32 ldi_get_channel_state(i32 i, i32 *open)
{
	LDI(i);
	*open = st.ldi.state[i];
	R(OI_OK);
}

i32 ldi_set_channel_level(i32 i, i32 percent, i32 turnOffOthers)
{
	LDI(i);
	CHK(IN(percent, 0, 100));
	for (int j = 0; j < NLDI; j++)
		if (j == i || turnOffOthers)
			st.ldi.level[j] = j == i ? percent : 0;
	R(OI_OK);
}

i32 ldi_get_channel_level(i32 i, i32 *percent)
{
	LDI(i);
	*percent = st.ldi.level[i];
	R(OI_OK);
}

i32 ldi_set_sleep(i32 time)
{
	LINKED(st.ldi);
	st.ldi.sleep = time;
	R(OI_OK);
}

i32 ldi_get_sleep(i32 *time)
{
	LINKED(st.ldi);
	*time = st.ldi.sleep;
	R(OI_OK);
}

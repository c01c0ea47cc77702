/*
 * Declares the entry points of the native OIGlide.dll as static extern methods of one class, so
 * managed code can call the driver directly. Each method is a bare P/Invoke stub: it adds no
 * logic, checks no ranges and keeps no state, so every call goes straight to the driver and its
 * int result comes back unchanged. The declarations are grouped by their prefixes and suffixes:
 * driver and card setup, per-axis calls taking an AxisID, calls suffixed XY, Z, F, T or S, then
 * piezo, predictive Z, filter, shutter, focus, video, joystick, counters, settings files, logging,
 * I/O, lens, lamp, changer, and the crest_ and ldi_ functions. The class enforces no call order,
 * so whatever sequence the driver requires is left entirely to its callers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OasisLib
{
	/// <summary>
	/// Has no instance members, so an instance adds nothing and callers go through the type name.
	/// No declaration sets EntryPoint, so each C# method name is the exported symbol that gets
	/// looked up; renaming a method makes the runtime look for a different export, which fails with
	/// EntryPointNotFoundException on first call. Every attribute uses the DllImport defaults:
	/// Winapi calling convention, ANSI character set and SetLastError false.
	/// </summary>
	public class Oasis
	{

		/// <summary>
		/// Takes no arguments and returns the driver's int code unchanged. The runtime loads
		/// OIGlide.dll on the first call into any method of this class, so a missing or unloadable
		/// DLL surfaces as DllNotFoundException at that first call rather than when the type is
		/// referenced.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_Open();

		/// <summary>
		/// The class keeps no record of whether the driver is open; OI_GetDriverOpen and
		/// OI_GetUseCount are the declarations here that read that state back from the driver.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_Close();

		/// <summary>
		/// iReserved is forwarded untouched as a 32-bit int; nothing in this class picks its value,
		/// so the caller decides what to pass.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_OpenEx(int iReserved);

		[DllImport("OIGlide.dll")]

		public static extern int OI_CloseEx();

		/// <summary>
		/// An out int makes the marshaller pass the address of a 4-byte int that the driver fills.
		/// The flag is typed int rather than bool, so callers compare it against zero themselves.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriverOpen(out int bOpen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUseCount(out int pnUsers);

		/// <summary>
		/// nMode is a plain int with no enum and no range check here; any value reaches the driver
		/// as is, and the returned int is the only feedback this call gives.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetHardwareMode(int nMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetHardwareMode(out int pnMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocusHWMode(int nMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocusHWMode(out int pnMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAFFitted(out int pbFitted);

		/// <summary>
		/// The status word arrives as an unsigned 32-bit value, so bit tests on it need no sign
		/// handling. This class defines no meaning for its bits.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBStatus(out uint lpdwHWState);

		/// <summary>
		/// The driver receives the address of a single 16-bit ushort as the out target.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBStatusEx(out ushort lpwExtendStatusWords);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBType(out int pnType);

		/// <summary>
		/// The card number is passed by value with no check against OI_CountCards; an index beyond
		/// the cards found is sent to the driver unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCardType(int nCard, out int pnType);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCardAxisCount(int nCard, out int pnAxisCount);

		/// <summary>
		/// The reading is marshalled by address as an 8-byte double and returned with no conversion
		/// in this class.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBTemperature(out double dTempC);

		/// <summary>
		/// The driver writes one value for each ADC input, X and Y, into the array.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadADCValues([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] ushort[] pwValArray);

		/// <summary>
		/// nComponent and nControl are raw ints. The same nComponent parameter leads the other
		/// component calls below, so component numbers passed to them need no translation in
		/// between.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_Configure(int nComponent, int nControl);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetConfiguration(int nComponent, out int pnControl);

		/// <summary>
		/// Opening and closing a component are separate calls with no pairing kept here; the class
		/// does not remember which components were opened.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_OpenComponent(int nComponent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_CloseComponent(int nComponent);

		/// <summary>
		/// The component status comes back as an unsigned 32-bit word, like the PCB status above.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetComponentStatus(int nComponent, out uint lpdwStatus);

		/// <summary>
		/// With LPStr the StringBuilder is marshalled as an ANSI buffer sized from its Capacity,
		/// and the driver's writes are copied back into it after the call. nNameLen is a separate
		/// argument the marshaller does not derive, so the caller keeps it in step with the
		/// builder, for example new StringBuilder(64) together with 64.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetComponentName(int nComponent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszName, int nNameLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_InitComponent(int nComponent);

		/// <summary>
		/// The count returned here bounds the nIndex values that OI_GetControllerName and
		/// OI_GetControllerID take.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAvailControllerCount(int nComponent, out int pnCount);

		/// <summary>
		/// One call fills both the name buffer and an out ID; the ID is a plain int with the same
		/// type as the nID parameter of the ByID calls that follow.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetControllerName(int nComponent, int nIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, int nStringLen, out int pnID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetControllerNameByID(int nComponent, int nID, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, int nStringLen);

		/// <summary>
		/// A StringBuilder serves here as an input string; with LPStr it is converted to a
		/// null-terminated ANSI copy before the call, so characters outside the system ANSI code
		/// page are replaced during that conversion.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetControllerNameByID(int nComponent, int nID, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetControllerID(int nComponent, int nIndex, out int pnID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetControllerCapabilities(int nComponent, int nID, out int nCapabilities);

		/// <summary>
		/// The main controller port is an int, whereas OI_SetControllerPort below takes the port of
		/// a component as a string.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetMainControllerPort(int nPortNum);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetMainControllerPort(out int nPortNum);

		/// <summary>
		/// The port string is converted to ANSI on the way in. OI_GetControllerPort below needs a
		/// builder whose Capacity covers the reply and the matching nStringLen.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetControllerPort(int nComponent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szPort);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetControllerPort(int nComponent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szPort, int nStringLen);

		/// <summary>
		/// Boolean settings in the OI_ calls are declared as int, so callers pass 0 for false and a
		/// non-zero value, typically 1, for true.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoOpenExtDevice(int bAutoOpen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoOpenExtDevice(out int lpbAutoOpen);

		/// <summary>
		/// Like OI_OpenEx, this takes an iReserved int that is passed through without
		/// interpretation.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_OpenExtDevice(int iReserved);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDefaultWaitCursorEnabled(int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDefaultWaitCursorEnabled(out int pbEnabled);

		/// <summary>
		/// Takes no arguments; any reset this causes happens inside the driver, and the class holds
		/// no cached state that would need clearing afterwards.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ResetHardware();

		/// <summary>
		/// The checksum is a 16-bit unsigned value, so it ranges from 0 to 65535.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFlashCheckSum(out ushort pwCheckSum);

		/// <summary>
		/// Takes two int flags by value. OI_EnableMotorPowerEx, by contrast, declares its ushort as
		/// out, so that call receives a value from the driver rather than sending one.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_EnableMotorPower(int XYEnabled, int ZFEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_EnableMotorPowerEx(out ushort pwMotors);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPitchFromFlashXYZ();

		/// <summary>
		/// The AxisID here is the same int selector taken by the per-axis calls further down; the
		/// pitch comes back as a double.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_FlashReadAxisPitch(int AxisID, out double pdPitchMM);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoSimulationEnabled(int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoSimulationEnabled(out int pbEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetComponentAutoLoadConfig(int nComponent, int bAutoLoadConfig);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetComponentAutoLoadConfig(int nComponent, out int pbAutoLoadConfig);

		/// <summary>
		/// The delay is an unsigned 32-bit count, so values up to 4294967295 fit; an int from the
		/// caller needs an explicit cast.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAHMDelay(uint dwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAHMDelay(out uint lpdwMSecs);

		/// <summary>
		/// The root unit is a raw pointer-sized IntPtr; the marshaller neither copies nor pins
		/// anything behind it, so whatever it addresses must stay valid for as long as the driver
		/// uses it. IntPtr.Zero is passed through as a null pointer.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAHMRootUnit(IntPtr pRootUnit, int iFlags);

		/// <summary>
		/// The card count found by the driver; card numbers for OI_SelectCard and the other nCard
		/// parameters are not checked against it here.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_CountCards(out int pnFound);

		/// <summary>
		/// The current card choice lives in the driver, not in this class, and OI_GetSelectedCard
		/// reads it back.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectCard(int nCard);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetSelectedCard(out int pnCard);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadCardStatus(int nCard, out uint lpdwStatus);

		/// <summary>
		/// Like the other mode setters, the value is an unchecked int sent straight to the driver.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetMultiAxisMode(int nMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetMultiAxisMode(out int pnMode);

		/// <summary>
		/// The version text is written into the builder's ANSI buffer and copied back; nStringLen
		/// is passed separately and should match the builder's Capacity.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriverVersion([MarshalAs(UnmanagedType.LPStr)] StringBuilder szVersion, int nStringLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBID([MarshalAs(UnmanagedType.LPStr)] StringBuilder szIDBuffer, int nStringLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBVersion([MarshalAs(UnmanagedType.LPStr)] StringBuilder szVersion, int nStringLen);

		/// <summary>
		/// Takes a card index as well as the buffer and its length, unlike OI_ReadPCBID and
		/// OI_ReadPCBVersion just above.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadSerialNum(int nCard, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szSerialNum, int nStringLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPCBName(int nCard, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, int nStringLen);

		/// <summary>
		/// A single byte comes back through out, so the value ranges from 0 to 255.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLicenseInfo(int LicenseID, out byte lpbyVal);

		/// <summary>
		/// Returns both a text buffer and a separate out status int; the int result of the call and
		/// pnStatus are two different values.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadSerialNumberData(int iType, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szSerialNum, int nStringLen, out int pnStatus);

		/// <summary>
		/// The total is an int count of axes; the per-axis calls below take an AxisID but do not
		/// check it against this count.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetTotalAxisCount(out int pnAxisCount);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisEnabled(int AxisID, out int pbEnabled);

		/// <summary>
		/// dValue is a double and nWait an int flag; OI_WaitForAxisStopped and OI_ReadAxisMoving
		/// are the separate calls declared for waiting on or polling an axis.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveAxis(int AxisID, double dValue, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxis(int AxisID, out double pdValue);

		/// <summary>
		/// Both bounds come back as doubles through two out parameters, minimum first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisRange(int AxisID, out double pdMin, out double pdMax);

		/// <summary>
		/// Step size is sent as a double, while OI_StepAxis takes its distance as a double too.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisStepSize(int AxisID, double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisStepSize(int AxisID, out double pdStepSize);

		/// <summary>
		/// Backlash is switched by an int flag, and OI_GetAxisBacklash returns it the same way.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisBacklash(int AxisID, int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisBacklash(int AxisID, out int pbEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisType(int AxisID, out int pnType);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisType(int AxisID, int nType);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisCruise(int AxisID, out int pnCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisCruise(int AxisID, int nCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisSense(int AxisID, out int pnSense);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisSense(int AxisID, int nSense);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisRamp(int AxisID, out int pnRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisRamp(int AxisID, int nRamp);

		/// <summary>
		/// nSpeed is a signed int, so the declaration lets negative values through unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveAxisContinuous(int AxisID, int nSpeed);

		/// <summary>
		/// Same shape as OI_MoveAxis: axis, double value, int wait flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepAxis(int AxisID, double dValue, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisInitMethod(int AxisID, int nMethod);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisInitMethod(int AxisID, out int pnMethod);

		/// <summary>
		/// Two separate out flags, negative limit first, so both ends are read in one call.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisAtLimit(int AxisID, out int pbAtNegLimit, out int pbAtPosLimit);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisMoving(int AxisID, out int pbIsMoving);

		/// <summary>
		/// The status is a 16-bit word; its bit meanings are not defined in this class.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisStatus(int AxisID, out ushort lpwStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisToDefaults(int AxisID);

		/// <summary>
		/// wIndex is a ushort, so indices range from 0 to 65535; an int index needs a cast.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisRampValue(int AxisID, ushort wIndex, out ushort lpwInterval, out ushort lpwStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltAxis(int AxisID);

		/// <summary>
		/// The maximum move arrives as an unsigned 32-bit value, unlike the double results of the
		/// non-Abs calls.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisMaxMove(int AxisID, out uint lpdwValue);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisStepsPerRev(int AxisID, out uint lpdwStepsPerRev);

		/// <summary>
		/// The position is a 32-bit int, as the driver's long is. Every absolute position and step
		/// count in this class is 32 bits.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveAxisAbs(int AxisID, int lPos, int nWait);

		/// <summary>
		/// lSteps is a signed 32-bit int, so it spans -2147483648 to 2147483647.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepAxisAbs(int AxisID, int lSteps, int nWait);

		/// <summary>
		/// Like the position of the absolute move, this out value is a 32-bit int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisAbs(int AxisID, out int plPos);

		/// <summary>
		/// Both bounds are signed 32-bit ints, matching the position type of OI_MoveAxisAbs.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisRangeAbs(int AxisID, out int plMin, out int plMax);

		/// <summary>
		/// The P/Invoke call runs on the calling thread, so that thread stays blocked for however
		/// long the driver takes to return; a UI thread calling this stops pumping messages
		/// meanwhile.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForAxisStopped(int AxisID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearAxisUserLimits(int AxisID);

		/// <summary>
		/// Minimum then maximum, both doubles; swapping them compiles without complaint since the
		/// types match.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisTravel(int AxisID, double dMin, double dMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisTravel(int AxisID, out double pdMin, out double pdMax);

		/// <summary>
		/// Both bounds come back through out parameters, so the call reports the range it
		/// established in one step.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitAxisByLimits(int AxisID, out double pdMin, out double pdMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisPitch(int AxisID, double dPitchMM);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisPitch(int AxisID, out double pdPitchMM);

		/// <summary>
		/// nCruise goes in by value and the speed comes back out, so the signature itself passes no
		/// setting for the driver to change.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_LookupAxisSpeed(int AxisID, int nCruise, out double pdSpeed);

		/// <summary>
		/// The Ex per-axis calls add nCard ahead of AxisID; the plain forms have no card argument.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveAxisEx(int nCard, int AxisID, double dValue, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisEx(int nCard, int AxisID, out double pdValue);

		/// <summary>
		/// Same shape as OI_StepAxis with a leading card number.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepAxisEx(int nCard, int AxisID, double dValue, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisStatusEx(int nCard, int AxisID, out ushort lpwStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveAxisContinuousEx(int nCard, int AxisID, int nSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForAxisStoppedEx(int nCard, int AxisID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisPitchEx(int nCard, int AxisID, double dPitchMM);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisPitchEx(int nCard, int AxisID, out double pdPitchMM);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltAxisEx(int nCard, int AxisID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisCruiseEx(int nCard, int AxisID, out int pnCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisCruiseEx(int nCard, int AxisID, int nCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisRampEx(int nCard, int AxisID, out int pnRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisRampEx(int nCard, int AxisID, int nRamp);

		/// <summary>
		/// Signed 32-bit step count, as in OI_StepAxisAbs, with a leading card number.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepAxisAbsEx(int nCard, int AxisID, int lSteps, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisMaxMoveEx(int nCard, int AxisID, out uint lpdwValue);

		/// <summary>
		/// Returns the maximum move as a double, where OI_GetAxisMaxMoveEx returns it as a uint.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisMaxMoveMicrons(int nCard, int AxisID, out double pdMicrons);

		/// <summary>
		/// Sets a position value as a double for the given card and axis; no move arguments are
		/// passed.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisPositionEx(int nCard, int AxisID, double dPosition);

		/// <summary>
		/// Takes only the axis; the results of homing are read back through OI_GetAxisHomeInfo and
		/// OI_ReadAxisHome.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitAxisToHome(int AxisID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisHomeInfo(int AxisID, out double pUnitsPerRev);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearAxisHome(int AxisID);

		/// <summary>
		/// One found flag and two doubles come back together, so callers check lpbHomeFound before
		/// using the two positions.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadAxisHome(int AxisID, out int lpbHomeFound, out double pdHomeLeft, out double pdHomeRight);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisEncoderFitted(int AxisID, out int lpbFitted);

		/// <summary>
		/// Two int flags come back: enabled and auto-correct. OI_SetAxisEncoderEnabled takes them
		/// in the same order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisEncoderEnabled(int AxisID, out int lpbEnabled, out int lpbAutoCorrect);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAxisEncoderEnabled(int AxisID, int bEnabled, int bAutoCorrect);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisEncoderStepSize(int AxisID, out double pdMicrons);

		/// <summary>
		/// The four ints interleave enable flags and tolerances, X pair first; because all four are
		/// int, the compiler cannot catch swapped arguments.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetEncoderEnabledXY(int bEnabledX, int nTolX, int bEnabledY, int nTolY);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetEncoderEnabledXY(out int pbEnabledX, out int pnTolX, out int pbEnabledY, out int pnTolY);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetEncoderEnabledZ(int bEnabled, int nTol);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetEncoderEnabledZ(out int pbEnabled, out int pnTol);

		/// <summary>
		/// Ten by-value arguments alternate ushort and uint. P/Invoke does no checking against the
		/// native prototype, so each declared width must match it exactly.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetEncoderModule(ushort wOutputPulseWidth_usec, ushort wComparitor1On, uint dwComparitor1Value, ushort wComparitor2On, uint dwComparitor2Value, ushort wReserved, uint dwReserved, ushort wReserved2, uint dwReserved2, ushort wOptions);

		/// <summary>
		/// The read-back order differs from OI_SetEncoderModule: pwInfo and pwOptions come first,
		/// and no comparator on-flags are returned.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadEncoderModule(out ushort pwInfo, out ushort pwOptions, out ushort pwOutputPulseWidth_usec, out uint pdwComparitor1, out uint pdwComparitor2, out uint pdwReserved, out uint pdwReserved2);

		/// <summary>
		/// Four doubles for X, Y, Z and F are filled in one call.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadEncoderValues(out double pdX, out double pdY, out double pdZ, out double pdF);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetEncoderClosedLoopResponseXYZ(int nResponseX, int nResponseY, int nResponseZ);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetEncoderClosedLoopResponseXYZ(out int pnResponseX, out int pnResponseY, out int pnResponseZ);

		/// <summary>
		/// Takes three doubles by value and makes no move arguments.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPositionXYZ(double XPos, double YPos, double ZPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToXYZ(double dX, double dY, double dZ, int nWait);

		/// <summary>
		/// Same signature as OI_MoveToXYZ; the two differ only in the entry point called.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToXYZ_Auto(double dX, double dY, double dZ, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadXYZ(out double pdX, out double pdY, out double pdZ);

		/// <summary>
		/// The three ints pick which axes to wait for; like every wait here, it blocks the calling
		/// thread.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedXYZ(int xstop, int ystop, int zstop);

		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveContinuousXYZ(int nXSpeed, int nYSpeed, int nZSpeed);

		/// <summary>
		/// Steps are uint and deceleration values are ushort, paired per axis in X, Y, Z order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadMaxMoveXYZ(out uint lpdwXSteps, out ushort lpwXDecel, out uint lpdwYSteps, out ushort lpwYDecel, out uint lpdwZSteps, out ushort lpwZDecel);

		/// <summary>
		/// Differs from OI_StepAxisAbs in the underscore and in taking an unsigned step count; a
		/// negative count must be cast with unchecked((uint)n), which passes the same 32 bits.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepAxis_Abs(int AxisID, uint dwSteps, int nWait);

		/// <summary>
		/// All four step counts are 32-bit ints, as in OI_MoveAxisAbs.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepXYZF_Abs(int XStep, int YStep, int ZStep, int FStep, int nWait);

		/// <summary>
		/// The reads return uint while OI_StepXYZF_Abs takes int. A value above 2147483647 read
		/// here becomes negative under an unchecked cast to int; for example 4294967295 becomes -1.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadXYZF_Abs(out uint pdwX, out uint pdwY, out uint pdwZ, out uint pdwF);

		/// <summary>
		/// Takes the target as three doubles plus two int trigger settings, and has no wait flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToXYZ_Triggered(double dX, double dY, double dZ, int nSyncSource, int nSyncPolarity);

		/// <summary>
		/// Takes no arguments and returns only the status int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeXY();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPositionXY(double dX, double dY);

		/// <summary>
		/// Takes no arguments, unlike OI_SetPositionXY, which takes explicit coordinates.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetOriginXY();

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadXY(out double pdX, out double pdY);

		/// <summary>
		/// The wait flag is named iWait in the XY calls but has the same int type as nWait
		/// elsewhere.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToXY(double dX, double dY, int iWait);

		/// <summary>
		/// Takes two relative distances as doubles; OI_StepX and OI_StepY move one axis each.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepXY(double dXStep, double dYStep, int iWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepX(double dXStep, int iWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepY(double dYStep, int iWait);

		/// <summary>
		/// Two 16-bit status words, X first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadStatusXY(out ushort lpwXStatus, out ushort lpwYStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPitchXY(out double pdXPitch, out double pdYPitch);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPitchXY(double dXPitchMM, double dYPitchMM);

		/// <summary>
		/// Ramp and cruise settings for XY are set as int pairs, X first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetRampXY(int nXRamp, int nYRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetRampXY(out int pnXRamp, out int pnYRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCruiseXY(int nXCruise, int nYCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCruiseXY(out int pnXCruise, out int pnYCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDriveSenseXY(int nXDir, int nYDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriveSenseXY(out int pnXDir, out int pnYDir);

		/// <summary>
		/// Two signed speeds, X first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveContinuousXY(int nXSpeed, int nYSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltXY();

		/// <summary>
		/// Argument order is XMin, XMax, YMin, YMax; all are doubles, so a swap still compiles.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsXY(double dXMin, double dXMax, double dYMin, double dYMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsXY(out double pdXMin, out double pdXMax, out double pdYMin, out double pdYMax);

		/// <summary>
		/// Four out flags in the order X negative, X positive, Y negative, Y positive.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadLimitAlarmsXY(out int XNeg, out int xpos, out int YNeg, out int ypos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetSpeedXY(out double pdXSpeed, out double pdYSpeed);

		/// <summary>
		/// The speeds are doubles and nFlags an int passed through unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectSpeedXY(double dXmmPerSec, double dYmmPerSec, int nFlags);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LookupSpeedXY(int nXCruise, int nYCruise, out double pdXSpeed, out double pdYSpeed);

		/// <summary>
		/// Four travel bounds plus an fInit flag come back, so callers can tell whether the bounds
		/// are meaningful before using them.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFullTravelXY(out double pdXMin, out double pdXMax, out double pdYMin, out double pdYMax, out int fInit);

		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveToLimitsXY(int nXLimitID, int nYLimitID, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsEnabledXY(int bXMinEnabled, int bXMaxEnabled, int bYMinEnabled, int bYMaxEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsEnabledXY(out int pbXMinEnabled, out int pbXMaxEnabled, out int pbYMinEnabled, out int pbYMaxEnabled);

		/// <summary>
		/// Eight arguments pair each enable flag with its double value, in the order X min, X max,
		/// Y min, Y max.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DefineUserLimitsXY(int bXMinEnabled, double XMin, int bXMaxEnabled, double XMax, int bYMinEnabled, double YMin, int bYMaxEnabled, double YMax);

		/// <summary>
		/// Guard distances are doubles, X first; the parameter names give microns as the unit.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitGuardDistanceXY(double dXDistanceMicrons, double dYDistanceMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitGuardDistanceXY(out double pdXDistanceMicrons, out double pdYDistanceMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearUserLimitsXY();

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedXY();

		/// <summary>
		/// Positions are signed 32-bit ints, like OI_MoveAxisAbs.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToXY_Abs(int lX, int lY, int nWait);

		/// <summary>
		/// Both positions are received as 32-bit ints, as OI_ReadAxisAbs returns its position.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadXY_Abs(out int plX, out int plY);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetBacklashXY(out double pdX, out double pdY);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAxisSwapXY(out int nSwap);

		/// <summary>
		/// The parameter names give microns per second here, whereas OI_SelectSpeedXY's names use
		/// millimetres per second; by those names, 2.5 there corresponds to 2500 here.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveAtSpeedXY(double dMicronsPerSecX, double dMicronsPerSecY);

		/// <summary>
		/// Takes two doubles, the range above and the range below, in that order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeZ(double ZRangeAbove, double ZRangeBelow);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPositionZ(double ZPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadZ(out double pZ);

		/// <summary>
		/// Same shape as the single-axis moves: a double target and an int wait flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToZ(double Z, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepZ(double ZDistance, int nWait);

		/// <summary>
		/// A single 16-bit status word.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadStatusZ(out ushort lpwStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetRampZ(int nZRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetRampZ(out int pnZRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCruiseZ(int nZCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCruiseZ(out int pnZCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDriveSenseZ(int nZDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriveSenseZ(out int pnZDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveContinuousZ(int nSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltZ();

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadRangeZ(out double pZMin, out double pZMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsZ(double dZMin, double dZMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsZ(out double pdZMin, out double pdZMax);

		/// <summary>
		/// Two ints, left then right.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFocusJoystick(int nLeft, int nRight);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetOriginZ();

		/// <summary>
		/// Two out flags, negative first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadLimitAlarmsZ(out int ZNeg, out int ZPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPitchZ(double dZPitch);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPitchZ(out double pdZPitch);

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedZ();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsEnabledZ(int bMinEnabled, int bMaxEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsEnabledZ(out int pbMinEnabled, out int pbMaxEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetSpeedZ(out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectSpeedZ(double dZmmPerSec, int nFlags);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LookupSpeedZ(int nCruise, out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearUserLimitsZ();

		/// <summary>
		/// A limit ID and a wait flag, both int; the limit IDs are not defined in this class.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveToLimitZ(int nZLimitID, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeZLimits();

		/// <summary>
		/// Returns a 16-bit field number alongside the Z reading, so both are taken from one call.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadSyncZ(out ushort pwFieldNum, out double pZ);

		/// <summary>
		/// The port is an ANSI string; OI_GetPortZ fills a builder whose Capacity should match
		/// nBufferLen.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPortZ([MarshalAs(UnmanagedType.LPStr)] StringBuilder szPort);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPortZ([MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuffer, int nBufferLen);

		/// <summary>
		/// Speed in microns per second by its name, as a double.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveAtSpeedZ(double dMicronsPerSec);

		/// <summary>
		/// An int flag; zero means false.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_IsPiezoFitted(out int pbFitted);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoZ(double Z);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadPiezoZ(out double pZ);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoOrigin();

		/// <summary>
		/// Range passed as a double, read back through OI_GetPiezoRange.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoRange(double dRangeMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPiezoRange(out double pdRangeMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPiezoLimits(out double pdMin, out double pdMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoOriginDac(int nOriginDacVal);

		/// <summary>
		/// The name is spelled Peizo, unlike the setter. No EntryPoint is set, so the runtime looks
		/// up this exact spelling; renaming it to match OI_SetPiezoOriginDac would look up a
		/// different symbol.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPeizoOriginDac(out int pnOriginDacVal);

		/// <summary>
		/// Minimum then maximum volts, both doubles.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoVoltageRange(double dMinVolts, double dMaxVolts);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPiezoVoltageRange(out double pdMinVolts, out double pdMaxVolts);

		/// <summary>
		/// bFindLimits is an int flag, 0 for false.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitPiezo(int bFindLimits);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoDirection(int iReversed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPiezoDirection(out int piReversed);

		/// <summary>
		/// Trigger mode, delay and event count are 16-bit unsigned, so wNumEvents tops out at
		/// 65535; start and finish are doubles.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SweepPiezo(ushort wTriggerMode, ushort wTriggerDelayMsec, double dStart, double dFinish, ushort wNumEvents);

		/// <summary>
		/// nCoarseOrFine is an int selector passed unchanged; OI_GetActiveFocusDevice reads it
		/// back.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectActiveFocusDevice(int nCoarseOrFine);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetActiveFocusDevice(out int pnCoarseOrFine);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFocusReadMode(int nFocusReadMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFocusReadMode(out int pnFocusReadMode);

		/// <summary>
		/// Three 16-bit ADC settings in the order min, max, threshold; OI_GetPiezoADCSettings
		/// returns them in the same order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoADCSettings(ushort wADCMin, ushort wADCMax, ushort wADCThresh);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPiezoADCSettings(out ushort pwADCMin, out ushort pwADCMax, out ushort pwADCThresh);

		/// <summary>
		/// The DAC channel is an int here, while OI_SweepDAC takes its channel as a ushort.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPiezoDacChannel(int nChan);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPiezoDacChannel(out int pnChan);

		/// <summary>
		/// Eight ushorts pair a load flag with a value for each of four DACs, DAC 1 first; the
		/// types all match, so a misordered argument still compiles.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDAC(ushort wLoadDac1, ushort wDac1Val, ushort wLoadDac2, ushort wDac2Val, ushort wLoadDac3, ushort wDac3Val, ushort wLoadDac4, ushort wDac4Val);

		/// <summary>
		/// The driver writes the values of the four DAC channels, in order, into the array.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadDAC([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] ushort[] pwValuesArray);

		/// <summary>
		/// All six arguments are 16-bit unsigned, so start, finish and event count each range from
		/// 0 to 65535.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SweepDAC(ushort wDacChannel, ushort wDacTriggerMode, ushort wDacTriggerDelayMsec, ushort wDacStartValue, ushort wDacFinishValue, ushort wDacEventCount);

		/// <summary>
		/// nDacIncDecValue is the one signed 32-bit argument among 16-bit ones, so it can carry a
		/// negative step.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDACSweep(ushort wSlices, ushort wDacChannel, int nDacIncDecValue, ushort wTriggerSignal, ushort wTriggerDelay, ushort wTimerValue);

		/// <summary>
		/// Eight outs, with pwSweepEnabled first and pwDelayCopy returned in addition to the values
		/// OI_SetDACSweep takes.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDACSweep(out ushort pwSweepEnabled, out ushort pwSlices, out ushort pwDacChannel, out int pnDacIncDecValue, out ushort pwTriggerSignal, out ushort pwTriggerDelay, out ushort pwDelayCopy, out ushort pwTimerValue);

		/// <summary>
		/// bStart is an int flag passed unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StartDACSweep(int bStart);

		/// <summary>
		/// Each array holds one coordinate of the three reference points.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPredictiveZ([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xvals, [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] yvals, [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] zvals);

		/// <summary>
		/// Takes an x, y point by value and returns the predicted z and a status int through out
		/// parameters.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPredictiveZ(double x, double y, out double zpred, out int status);

		/// <summary>
		/// The flag is returned as an int; OI_SetPredictiveFlag sets it.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPredictiveFlag(out int pbFlag);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPredictiveFlag(int bFlag);

		/// <summary>
		/// An int flag; OI_GetAutoPredictiveZ returns this enabled state together with a valid flag
		/// and the predicted z.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoPredictiveZ(int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoPredictiveZ(out int pbEnabled, out int pbValid, out double pdZPred);

		/// <summary>
		/// Six doubles: a reference point as x, y, z followed by three coefficients;
		/// OI_GetAutoPredictiveZParams returns them after two leading flags.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoPredictiveZParams(double dX1, double dY1, double dZ1, double dCoeffA, double dCoeffB, double dCoeffC);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoPredictiveZParams(out int pbEnabled, out int pbValid, out double pdX1, out double pdY1, out double pdZ1, out double pdCoeffA, out double pdCoeffB, out double pdCoeffC);

		/// <summary>
		/// Takes no arguments.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InvalidatePredictiveZ();

		/// <summary>
		/// The offset is a double, read back by OI_GetPredictiveZOffset.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPredictiveZOffset(double dOffset);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPredictiveZOffset(out double pdOffset);

		/// <summary>
		/// Each array holds one coordinate of the nPoints points.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetMultiPredictiveZ(int nMethod, int nPoints, double[] xvals, double[] yvals, double[] zvals);

		/// <summary>
		/// The arrays are passed by value without out, but double[] is blittable, so the runtime
		/// pins them and hands over their address and the driver's writes are visible afterwards.
		/// Their lengths must be chosen before the call, since pnPoints is only known once it
		/// returns.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetMultiPredictiveZ(out int pnMethod, out int pnPoints, double[] xvals, double[] yvals, double[] zvals);

		/// <summary>
		/// nOption is an int passed unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_UpdatePredictiveZ(int nOption);

		/// <summary>
		/// Returns a domain count and three x, y pairs, named a, b and c.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPredictiveZDomains(out int pnDomains, out double ax, out double ay, out double bx, out double by, out double cx, out double cy);

		/// <summary>
		/// Takes a point by value and returns a domain index through out.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCoincDomain(double xpos, double ypos, out int pnDomainIndex);

		/// <summary>
		/// The count bounds the zero-based index taken by OI_GetPredictiveZMethodInfo.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPredictiveZMethodCount(out int pnCount);

		/// <summary>
		/// Returns a method ID and its name for a zero-based index; iNameBufferSize should match
		/// the builder's Capacity.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPredictiveZMethodInfo(int iZeroBasedIndex, out int piMethodID, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, int iNameBufferSize);

		/// <summary>
		/// Takes no arguments, while OI_InitializeFRange takes negative and positive limits as
		/// doubles.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeF();

		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeFRange(double FNegLimit, double FPosLimit);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPositionF(double dFPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadF(out double pF);

		/// <summary>
		/// A double target and an int wait flag, as for the other single-axis moves.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToF(double F, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepF(double FDistance, int nWait);

		/// <summary>
		/// A single 16-bit status word.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadStatusF(out ushort lpwStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetRampF(int nFRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetRampF(out int pnFRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCruiseF(int nFCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCruiseF(out int pnFCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDriveSenseF(int nFDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriveSenseF(out int pnFDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltF();

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadRangeF(out double pFMin, out double pFMax);

		/// <summary>
		/// The step size comes back through out although the parameter is named like an input.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetStepSizeF(out double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetStepSizeF(double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedF();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsF(double dFMin, double dFMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsF(out double pdFMin, out double pdFMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetOriginF();

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadLimitAlarmsF(out int FNeg, out int FPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPitchF(double dFPitch);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPitchF(out double pdFPitch);

		/// <summary>
		/// Steps as uint and deceleration as ushort, like the per-axis pairs in OI_ReadMaxMoveXYZ.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadMaxMoveF(out uint lpdwSteps, out ushort lpwDecel);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetSpeedF(out double pdSpeed);

		/// <summary>
		/// Speed as a double plus an int flags value passed unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectSpeedF(double dFmmPerSec, int nFlags);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LookupSpeedF(int nCruise, out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearUserLimitsF();

		/// <summary>
		/// A limit ID and wait flag, both int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveToLimitF(int nLimitID, int nWait);

		/// <summary>
		/// Two out flags, min first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsEnabledF(out int pbMinEnabled, out int pbMaxEnabled);

		/// <summary>
		/// A single signed speed.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_DriveContinuousF(int nSpeed);

		/// <summary>
		/// The T calls follow the shapes of the F calls they share, each taking or returning the
		/// same parameter types.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeT();

		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeTRange(double dNegLimit, double dPosLimit);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPositionT(double dPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadT(out double pdPos);

		/// <summary>
		/// A double target and an int wait flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToT(double dPos, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepT(double dDistance, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadStatusT(out ushort lpwStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetRampT(int nRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetRampT(out int pnRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCruiseT(int nCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCruiseT(out int pnCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDriveSenseT(int nDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriveSenseT(out int pnDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltT();

		/// <summary>
		/// Both range bounds come back as doubles, min first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadRangeT(out double pdMin, out double pdMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetStepSizeT(out double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetStepSizeT(double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedT();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsT(double dMin, double dMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsT(out double pdMin, out double pdMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetOriginT();

		/// <summary>
		/// Two int flags, negative first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadLimitAlarmsT(out int pdNeg, out int pdPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPitchT(double dPitchMM);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPitchT(out double pdPitchMM);

		/// <summary>
		/// Steps as uint and deceleration as ushort.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadMaxMoveT(out uint lpdwSteps, out ushort lpwDecel);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetSpeedT(out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectSpeedT(double dFmmPerSec, int nFlags);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LookupSpeedT(int nCruise, out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearUserLimitsT();

		/// <summary>
		/// The S block has one declaration for each T declaration above, with the same parameter
		/// types in the same order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeS();

		[DllImport("OIGlide.dll")]

		public static extern int OI_InitializeSRange(double dNegLimit, double dPosLimit);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPositionS(double dPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadS(out double pdPos);

		/// <summary>
		/// A double target and an int wait flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToS(double dPos, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepS(double dDistance, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadStatusS(out ushort lpwStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetRampS(int nRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetRampS(out int pnRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCruiseS(int nCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCruiseS(out int pnCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDriveSenseS(int nDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDriveSenseS(out int pnDir);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltS();

		/// <summary>
		/// Both bounds come back as doubles, min first.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadRangeS(out double pdMin, out double pdMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetStepSizeS(out double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetStepSizeS(double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedS();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetUserLimitsS(double dMin, double dMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetUserLimitsS(out double pdMin, out double pdMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetOriginS();

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadLimitAlarmsS(out int pdNeg, out int pdPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetPitchS(double dPitchMM);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetPitchS(out double pdPitchMM);

		/// <summary>
		/// Steps as uint and deceleration as ushort.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadMaxMoveS(out uint lpdwSteps, out ushort lpwDecel);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetSpeedS(out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectSpeedS(double dFmmPerSec, int nFlags);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LookupSpeedS(int nCruise, out double pdSpeed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearUserLimitsS();

		/// <summary>
		/// The filter count is an int; the nPosition arguments below are not checked against it
		/// here.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterCount(int nFilters);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterCount(out int pnFilters);

		[DllImport("OIGlide.dll")]

		public static extern int OI_DeleteFilter(int nPosition);

		/// <summary>
		/// A position index and a wait flag, both int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToFilter(int nPosition, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterPosition(out int pnPosition);

		/// <summary>
		/// Takes a method selector and a double units-per-revolution value.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitFilterChanger(int nMethod, double dUnitsPerRev);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterHomeOffset(double dOffset);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterHomeOffset(out double pdOffset);

		/// <summary>
		/// Blocks the calling thread until the driver returns.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForStoppedFilter();

		/// <summary>
		/// The name is converted to an ANSI string on the way in; OI_GetFilterName needs a builder
		/// with Capacity matching nBufferLen.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterName(int nPosition, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuffer);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterName(int nPosition, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuffer, int nBufferLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterDescription(int nPosition, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuffer);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterDescription(int nPosition, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuffer, int nBufferLen);

		/// <summary>
		/// A found flag and two doubles, as in OI_ReadAxisHome.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadFilterHomeInfo(out int lpbHomeFound, out double pdHomeLeft, out double pdHomeRight);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadFilterChangerInfo(out double pdUnitsPerRev, out double pdFilterSpacing);

		/// <summary>
		/// Per-position offset as a double.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterOffset(int nPosition, double dOffset);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterOffset(int nPosition, out double pdOffset);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterLocation(int nPosition);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearFilterHomeInfo();

		/// <summary>
		/// Changer selection is held by the driver; OI_GetFilterChanger reads it back.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectFilterChanger(int nChanger);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterChanger(out int pnChanger);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterChangerCount(out int pnChangers);

		/// <summary>
		/// Returns the card and axis a changer uses; OI_SetFilterChangerInfo takes them in the same
		/// order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterChangerInfo(int nChanger, out int pnCard, out int pnAxisID);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterChangerInfo(int nChanger, int nCard, int nAxisID);

		/// <summary>
		/// An int flag; zero means not detected.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_IsFilterChangerDetected(int nChanger, out int pbDetected);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterChangerConfig(int nChanger, int nControl);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterChangerConfig(int nChanger, out int pnControl);

		/// <summary>
		/// Cruise and ramp for a changer are ints, read back by the matching getters.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterChangerCruise(int nChanger, int nCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterChangerCruise(int nChanger, out int pnCruise);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterChangerRamp(int nChanger, int nRamp);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterChangerRamp(int nChanger, out int pnRamp);

		/// <summary>
		/// Position first, then shutter number, for the setter.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutter(int nPosition, int nShutter);

		/// <summary>
		/// The getter keeps position first too, but as an out parameter, followed by the shutter
		/// number by value.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetShutter(out int pnPosition, int nShutter);

		/// <summary>
		/// Both are 32-bit ints, so states and mask each hold up to 32 bits.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutterMulti(int nStates, int nStateMask);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetShutterMulti(out int pnStates);

		/// <summary>
		/// Two arrays of declared size 2, int flags and ushort values; both element types are
		/// blittable, so the arrays are pinned and passed by address.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutterEx([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] int[] lpbShutters, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] ushort[] lpwValues);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutterPolarity(int nShutter, int nReversed);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetShutterPolarity(int nShutter, out int pnReversed);

		/// <summary>
		/// An int flag for the given shutter.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_IsShutterMoving(int nShutter, out int pbMoving);

		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForShutter(int nShutter);

		/// <summary>
		/// The position is a double, by its name a percentage open.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutterPosition(int nShutter, double dPercentOpen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetShutterPosition(int nShutter, out double pdPercentOpen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutterOpenPercent(int nShutter, double dPercentOpen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetShutterOpenPercent(int nShutter, out double pdPercentOpen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_InitShutter(int nShutter);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShutterAxis(int nShutter, int nAxisID);

		/// <summary>
		/// The speed argument is named wSpeed but typed int, so it takes the full 32-bit range in
		/// C#.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocus(double dRange, int wSpeed, int wTolerance);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocus(out double pdRange, out int pnSpeed, out int pnTolerance);

		[DllImport("OIGlide.dll")]

		public static extern int OI_AutoFocus();

		/// <summary>
		/// Same three values as OI_SetAutoFocus, passed directly to this call.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_AutoFocusEx(double dRange, int nSpeed, int nTolerance);

		/// <summary>
		/// Adds a double step size to the OI_AutoFocusEx arguments.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_AutoFocus_Step(double dRange, int nSpeed, int nTolerance, double dStepSize);

		/// <summary>
		/// Takes a range, a sample count and a step size.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_AutoFocus_Fine(double dRange, int nSamples, double dStepSize);

		/// <summary>
		/// The threshold is 16-bit unsigned, from 0 to 65535.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocusThreshold(ushort wThresh);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocusThreshold(out ushort lpwThresh);

		/// <summary>
		/// One double score per call; OI_ReadFocusScoreEx also returns the Z position.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadFocusScore(out double pdScore);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadFocusScoreEx(out double pdScore, out double pdZPos);

		/// <summary>
		/// nSize tells the driver the room available in each array, and pnSamples returns the count
		/// used.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadFocusProfile(double[] pdArray, double[] pdZPos, int nSize, out int pnSamples);

		/// <summary>
		/// Three 16-bit outs: finished, success and sample count, in that order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_RequestAutoFocusStatus(out ushort pwFinished, out ushort pwSuccess, out ushort pwNumSamples);

		[DllImport("OIGlide.dll")]

		public static extern int OI_RequestFocusStatus(out ushort pwStatus);

		/// <summary>
		/// Blocks the calling thread until the driver returns.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_WaitForAutoFocus();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocusMode(int nMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocusMode(out int pnMode);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocusMethod(int nMethod);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocusMethod(out int pnMethod);

		/// <summary>
		/// Same four values that OI_GetAutoFocusEx returns, in the same order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocusEx(double dRange, int nSpeed, int nTolerance, double dStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocusEx(out double pdRange, out int pnSpeed, out int pnTolerance, out double pdStepSize);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFineFocusSamples(int nSamples);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFineFocusSamples(out int pnSamples);

		/// <summary>
		/// Four ints: even phase, even threshold, odd phase, odd threshold.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetVideoSettings(int nEvenPhase, int nEvenThreshold, int nOddPhase, int nOddThreshold);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetVideoSettings(out int pnEvenPhase, out int pnEvenThreshold, out int pnOddPhase, out int pnOddThreshold);

		/// <summary>
		/// The status out is named nStatus but is a ushort; area is a 32-bit unsigned value.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadVideoData(out ushort nStatus, out uint pdwArea, out ushort pwMaxChord, out ushort pwMaxGradient);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadVideoResults(int nMode, out uint pdwArea, out ushort pwMaxChord);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadVideoResultsEx(int nMode, out uint pdwArea, out ushort pwMaxChord, out ushort pwMaxGradient);

		/// <summary>
		/// The positions array has declared size 4 and is pinned and passed by address; pdResults
		/// is a single double out.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadVideoResultsXYZF(int nMode, out double pdResults, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] double[] pdPositions);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadVideoResultsZ(int nMode, out double pdResults, out double pdZPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadVideoResultsXY(int nMode, out double pdResults, out double pdXPos, out double pdYPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_IsVideoDetected(out int bFound);

		/// <summary>
		/// Window order is X start, X stop, Y start, Y stop, all int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetVideoWindow(int nXStart, int nXStop, int nYStart, int nYStop);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetVideoWindow(out int pnXStart, out int pnXStop, out int pnYStart, out int pnYStop);

		/// <summary>
		/// Mode and field are 16-bit unsigned values.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCameraSyncMode(ushort wMode, ushort wField);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetCameraSyncMode(out ushort pwMode, out ushort pwField);

		/// <summary>
		/// A single ushort is sent by reference, as OI_GetDC1Registers receives it.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDC1Registers(ref ushort pwRegs);

		/// <summary>
		/// A single ushort out, matching the single ushort OI_SetDC1Registers passes.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDC1Registers(out ushort pwRegs);

		/// <summary>
		/// The pulse length is a signed short, from -32768 to 32767, while the interval is unsigned
		/// 16-bit.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDigitalAutofocus(int bEnable, ushort wIntervalMillSec, short nPulseMillSec);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDigitalAutofocus(out int pbEnable, out ushort pwIntervalMillSec, out short pnPulseMillSec);

		/// <summary>
		/// Takes no arguments, like OI_EmergencyStopAll below.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltAllAxes();

		[DllImport("OIGlide.dll")]

		public static extern int OI_EmergencyStopAll();

		/// <summary>
		/// bEnabled is an int flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetDefaultAbortKeys(int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetDefaultAbortKeys(out int pbEnabled);

		/// <summary>
		/// Timeouts are unsigned 32-bit millisecond counts, so the largest, 4294967295 ms, is about
		/// 49.7 days.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetVideoTimeout(uint dwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetVideoTimeout(out uint lpdwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoFocusTimeout(uint dwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoFocusTimeout(out uint lpdwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetMoveTimeout(uint dwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetMoveTimeout(out uint lpdwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetFilterTimeout(uint dwMSecs);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetFilterTimeout(out uint lpdwMSecs);

		/// <summary>
		/// Three int flags, X, Y, Z.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetJoystickEnabled(int bXEnabled, int bYEnabled, int bZEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetJoystickEnabled(out int bXEnabled, out int bYEnabled, out int bZEnabled);

		/// <summary>
		/// Three int sense values, X, Y, Z.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetJoystickSense(int nXSense, int nYSense, int nZSense);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetJoystickSense(out int pnXSense, out int pnYSense, out int pnZSense);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadTrackballStatus(out ushort pwStatus);

		/// <summary>
		/// The mask is a 16-bit value passed by value.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearTrackballStatus(ushort wMask);

		/// <summary>
		/// A 16-bit value read back by OI_GetTrackballControl.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetTrackballControl(ushort wEnable);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetTrackballControl(out ushort pwEnable);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetTrackballEnabled(int bEnable);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetTrackballEnabled(out int pbEnable);

		/// <summary>
		/// Several settings are passed by reference, even on this setter; the caller's values are
		/// sent to the driver.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetJoystickSettings(ushort wZDeviceSelect, ref ushort pwJoySensitivities, ref ushort wDigiSensitivities, ushort wMicPassThrough, ref ushort pwJoyButtons, ref ushort pwSmartMoveButtons);

		/// <summary>
		/// Six ushort outs in the same order as the setter's six arguments, with the by-value
		/// arguments of the setter returned as outs here.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetJoystickSettings(out ushort pwZDeviceSelect, out ushort pwJoySensitivities, out ushort wDigiSensitivities, out ushort pwMicPassThrough, out ushort pwJoyButtons, out ushort pwSmartMoveButtons);

		/// <summary>
		/// Converts a double to an unsigned 32-bit step value; the AbsoluteToMicrons calls take the
		/// same uint type back.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToAbsoluteX(double dMicronVal, out uint lpdwSteps);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToAbsoluteY(double dMicronVal, out uint lpdwSteps);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToAbsoluteZ(double dMicronVal, out uint lpdwSteps);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToAbsoluteF(double dMicronVal, out uint lpdwSteps);

		/// <summary>
		/// Returns a signed int although the parameter name uses the dw prefix; the StepsToMicrons
		/// calls take the same int type.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToStepsX(double dMicronVal, out int lpdwSteps);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToStepsY(double dMicronVal, out int lpdwSteps);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToStepsZ(double dMicronVal, out int lpdwSteps);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MicronsToStepsF(double dMicronVal, out int lpdwSteps);

		/// <summary>
		/// Takes the uint form that OI_MicronsToAbsoluteX returns.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_AbsoluteToMicronsX(uint dwSteps, out double pdMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_AbsoluteToMicronsY(uint dwSteps, out double pdMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_AbsoluteToMicronsZ(uint dwSteps, out double pdMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_AbsoluteToMicronsF(uint dwSteps, out double pdMicrons);

		/// <summary>
		/// The step count is passed as a 32-bit int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepsToMicronsX(int dwSteps, out double pdMicrons);

		/// <summary>
		/// Signed 32-bit steps, as for X.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_StepsToMicronsY(int dwSteps, out double pdMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepsToMicronsZ(int dwSteps, out double pdMicrons);

		[DllImport("OIGlide.dll")]

		public static extern int OI_StepsToMicronsF(int dwSteps, out double pdMicrons);

		/// <summary>
		/// Four unsigned 32-bit counters, X, Y, Z, F.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadCounters(out uint lpdwX, out uint lpdwY, out uint lpdwZ, out uint lpdwF);

		/// <summary>
		/// Two unsigned 32-bit values, DSP first; OI_SetCountersEx takes them by reference in the
		/// same order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadCountersEx(out uint lpdwDSP, out uint lpdwEncoders);

		/// <summary>
		/// Both arguments are passed by reference, so the caller's values are sent to the driver.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetCountersEx(ref uint lpdwDSP, ref uint lpdwEncoders);

		/// <summary>
		/// The file path is converted to ANSI, so path characters outside the system code page are
		/// replaced before the driver sees them.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SaveSettings([MarshalAs(UnmanagedType.LPStr)] StringBuilder sFile);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LoadSettings([MarshalAs(UnmanagedType.LPStr)] StringBuilder sFile);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SavePositions([MarshalAs(UnmanagedType.LPStr)] StringBuilder sFile);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LoadPositions([MarshalAs(UnmanagedType.LPStr)] StringBuilder sFile);

		/// <summary>
		/// Adds a component number after the path, as does OI_LoadSettingsEx.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SaveSettingsEx([MarshalAs(UnmanagedType.LPStr)] StringBuilder sFile, int nComponent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_LoadSettingsEx([MarshalAs(UnmanagedType.LPStr)] StringBuilder sFile, int nComponent);

		/// <summary>
		/// An int flag, read back by OI_GetAutoSaveEnabled.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAutoSaveEnabled(int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAutoSaveEnabled(out int pbEnabled);

		/// <summary>
		/// No declaration sets SetLastError, so Marshal.GetLastWin32Error holds nothing from these
		/// calls; the driver's own last command, return code and description are read through this
		/// call instead.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLastError(out int pnCmd, out int pnRetCode, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szDesc, int nLen);

		/// <summary>
		/// bEnabled is an int flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_EnableMsgReportDlg(int bEnabled);

		/// <summary>
		/// Takes an enable flag, a level and an ANSI file name.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_EnableErrorLogging(int bEnable, int nLevel, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szFilename);

		/// <summary>
		/// The text is converted to ANSI before the call.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_WriteToErrorLog([MarshalAs(UnmanagedType.LPStr)] StringBuilder szText);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ShowLogWindow();

		[DllImport("OIGlide.dll")]

		public static extern int OI_HideLogWindow();

		[DllImport("OIGlide.dll")]

		public static extern int OI_CloseLogWindow();

		[DllImport("OIGlide.dll")]

		public static extern int OI_IsLogWindowVisible(out int pbVisible);

		/// <summary>
		/// The window handle is received into a pointer-sized IntPtr, as wide as the driver's handle.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLogWindowHandle(out IntPtr phWnd);

		/// <summary>
		/// Takes ANSI text and an int level.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_AddLogText([MarshalAs(UnmanagedType.LPStr)] StringBuilder szLog, int iLevel);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ClearLogList();

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetShowLogWindowOnStartup(int bShow);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetShowLogWindowOnStartup(out int pbShow);

		/// <summary>
		/// An int flag, read back by OI_IsLoggingEnabled.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_EnableLogging(int bEnabled);

		[DllImport("OIGlide.dll")]

		public static extern int OI_IsLoggingEnabled(out int pbEnabled);

		/// <summary>
		/// The level is an int passed unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLoggingLevel(int iLevel);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLoggingLevel(out int iLevel);

		/// <summary>
		/// A single byte out, so 0 to 255.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_WriteIO(byte byVal);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadIO(out byte lpbyVal);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadInputPorts(out byte lpbyVal);

		/// <summary>
		/// The Ex forms take a card number and return 16 bits rather than the 8 of
		/// OI_ReadInputPorts.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadInputPortsEx(int nCard, out ushort lpwVals);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ReadIOEx(int nCard, out ushort lpwVals);

		/// <summary>
		/// Takes a magnification as a double and reports through pbFound whether it matched.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SelectLensByMag(double dLensMag, out int pbFound);

		[DllImport("OIGlide.dll")]

		public static extern int OI_HaltTurret();

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensCount(out int pnLenses);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensPos(out int pnPos);

		/// <summary>
		/// Takes a lens position and returns a micro-step position.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensMicroStepPos(int nPos, out int pnPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_MoveToLens(int nPos);

		/// <summary>
		/// Magnification and numerical aperture per position are doubles, as are their setters.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensMag(int nPos, out double pdMag);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensName(int nPos, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, int nLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensNA(int nPos, out double pdNA);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLensMag(int nPos, double dMag);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLensName(int nPos, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLensNA(int nPos, double dNA);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLensCount(int nLenses);

		/// <summary>
		/// Takes a method, a lens count and two doubles.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_InitTurret(int nMethod, int nLenses, double dUnitsPerRev, double dFirstLensOffset);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetActiveLensCachedValue(int iPos);

		/// <summary>
		/// Returns the cached position together with a flag saying whether it has been set.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetActiveLensCachedValue(out int piPos, out int pbBeenSet);

		/// <summary>
		/// The one OI_ declaration here with a C# bool parameter; by default a bool marshals as a
		/// 4-byte Win32 BOOL, 1 for true.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLensPosEx(out int piPos, bool bForceRead);

		/// <summary>
		/// Percentage as a double for a given channel; OI_SetLampIntensity sets it without a
		/// channel argument.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLamp(int nChan, double dPercent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLamp(int nChan, out double pdPercent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLampChannel(int nChan);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLampChannel(out int pnChan);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetLampIntensity(double dPercent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetLampIntensity(out double pdPercent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_SetTopLens(int nPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetTopLens(out int pnPos);

		/// <summary>
		/// Aperture index and a double position.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetAperture(int nAperture, double dPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetAperture(int nAperture, out double pdPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetContrastModeCount(out int pnModes);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetContrastMode(out int pnMode);

		/// <summary>
		/// Mode and wait flag, both int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_SetContrastMode(int nMode, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_GetContrastModeName(int nMode, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, int nLen);

		/// <summary>
		/// The count bounds the nChanger values below, which are not checked here.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetCount(out int pnChangers);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerSetController(int nChanger, int nController);

		/// <summary>
		/// Four ints; OI_ChangerGetConfiguration returns the last three through out in the same
		/// order.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerConfigure(int nChanger, int nController, int nComponent, int nOption);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetConfiguration(int nChanger, out int pnController, out int pnComponent, out int pnOption);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetName(int nChanger, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuff, int nBuffLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerSetName(int nChanger, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuff);

		/// <summary>
		/// An int flag.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerIsConfigured(int nChanger, out int pbIsConfigured);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetType(int nChanger, out int pnType);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetComponentCount(int nChanger, out int pnSubComponentCount);

		/// <summary>
		/// A name buffer per component, with its length passed separately.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetComponentName(int nChanger, int nComponent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuff, int nBuffLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerSelectComponent(int nChanger, int nComponent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetSelectedComponent(int nChanger, out int pnComponent);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerIsComponentAvailable(int nChanger, int nComponent, out int pnStatus);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetPositionName(int nChanger, int nPos, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuff, int nBuffLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetPositionCount(int nChanger, out int pnCount);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetPositionRange(int nChanger, out int pnMin, out int pnMax);

		/// <summary>
		/// Position and wait flag, both int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerMoveTo(int nChanger, int nPos, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerReadPosition(int nChanger, out int pnPos);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerIsMoving(int nChanger, out int pbMoving);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerInit(int nChanger);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerOpen(int nChanger);

		/// <summary>
		/// The count bounds the zero-based value indexes taken by the MultiValue calls.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetMultiValueCount(int nChanger, out int pnNumStates);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetMultiValueName(int nChanger, int nZeroBasedValueIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuff, int nBuffLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetMultiValuePositionCount(int nChanger, int nZeroBasedValueIndex, out int pnNumStates);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetMultiValuePositionRange(int nChanger, int nZeroBasedValueIndex, out int pnMin, out int pnMax);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetMultiValuePositionName(int nChanger, int nZeroBasedValueIndex, int nPos, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szBuff, int nBuffLen);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerGetMultiValueType(int nChanger, int nZeroBasedValueIndex, out int pnType);

		/// <summary>
		/// An int array with declared size 10, pinned and passed by address.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerMultiValueMoveTo(int nChanger, [MarshalAs(UnmanagedType.LPArray, SizeConst=10)] int[] nPosArray, int nWait);

		/// <summary>
		/// Same declared size 10; the driver writes the positions straight into the pinned array.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerMultiValueReadPosition(int nChanger, [MarshalAs(UnmanagedType.LPArray, SizeConst=10)] int[] pnPosArray);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerMultiValueMoveToEx(int nChanger, int nZeroBasedValueIndex, int nPos, int nWait);

		[DllImport("OIGlide.dll")]

		public static extern int OI_ChangerMultiValueReadPositionEx(int nChanger, int nZeroBasedValueIndex, out int pnPos);

		/// <summary>
		/// Takes a C# bool, which marshals by default as a 4-byte Win32 BOOL.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_enable(bool enable);

		/// <summary>
		/// The out bool is read back from a 4-byte BOOL; any non-zero value becomes true.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_is_enabled(out bool enable);

		/// <summary>
		/// The default true is a C# optional value compiled into each call site, so
		/// crest_enable_sim() passes true, and changing the default here reaches callers only when
		/// they are recompiled.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_enable_sim(bool mode = true);

		[DllImport("OIGlide.dll")]

		public static extern int crest_open();

		[DllImport("OIGlide.dll")]

		public static extern int crest_close();

		/// <summary>
		/// The port is an ANSI string; crest_get_port needs a builder whose Capacity matches len.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_set_port([MarshalAs(UnmanagedType.LPStr)] StringBuilder port);

		[DllImport("OIGlide.dll")]

		public static extern int crest_get_port([MarshalAs(UnmanagedType.LPStr)] StringBuilder port, int len);

		/// <summary>
		/// The baud rate is an int passed unchanged.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_baud_rate(int baud_rate);

		[DllImport("OIGlide.dll")]

		public static extern int crest_version([MarshalAs(UnmanagedType.LPStr)] StringBuilder version, int len);

		/// <summary>
		/// A bool in, read back as an out bool by crest_get_disk_spin.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_set_disk_spin(bool on);

		[DllImport("OIGlide.dll")]

		public static extern int crest_get_disk_spin(out bool on);

		/// <summary>
		/// Positions are ints, read back by the matching getters.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_set_emission_position(int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_get_emission_position(out int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_set_excitation_position(int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_get_excitation_position(out int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_set_disk_position(int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_get_disk_position(out int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_set_dichroic_position(int pos);

		[DllImport("OIGlide.dll")]

		public static extern int crest_get_dichroic_position(out int pos);

		/// <summary>
		/// Takes a builder and its length; with LPStr the builder is marshalled in and out, so the
		/// driver can both read and write it.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_home([MarshalAs(UnmanagedType.LPStr)] StringBuilder positions, int len);

		/// <summary>
		/// Takes a builder and its length like crest_home.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int crest_query([MarshalAs(UnmanagedType.LPStr)] StringBuilder positions, int len);

		/// <summary>
		/// Takes a C# bool, marshalled as a 4-byte BOOL.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_enable(bool enable);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_is_enabled(out bool enable);

		/// <summary>
		/// The default true is compiled into each call site, as for crest_enable_sim.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_enable_sim(bool mode = true);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_open();

		[DllImport("OIGlide.dll")]

		public static extern int ldi_close();

		[DllImport("OIGlide.dll")]

		public static extern int ldi_set_port([MarshalAs(UnmanagedType.LPStr)] StringBuilder port);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_port([MarshalAs(UnmanagedType.LPStr)] StringBuilder port, int len);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_baud_rate(int baud_rate);

		/// <summary>
		/// The setter takes a bool, while ldi_get_functional_mode returns an int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_set_functional_mode(bool run);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_functional_mode(out int mode);

		/// <summary>
		/// The channel count comes back through out.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_configure_channels(out int no_of_channels);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_configuration([MarshalAs(UnmanagedType.LPStr)] StringBuilder channels, int len);

		/// <summary>
		/// Takes a zero-based channel index and returns a wavelength int.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_channel_info(int iZeroBasedIndex, out int iWavelengthNm);

		/// <summary>
		/// close_other_shutters defaults to false at each call site; both bools marshal as 4-byte
		/// BOOLs.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_set_channel_state(int iZeroBasedIndex, bool open, bool close_other_shutters = false);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_channel_state(int iZeroBasedIndex, out bool piOnOff);

		/// <summary>
		/// The level is an int percentage; turn_off_others defaults to false at each call site.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_set_channel_level(int iZeroBasedIndex, int iPercent, bool turn_off_others = false);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_channel_level(int iZeroBasedIndex, out int piPercent);

		/// <summary>
		/// The time is an int, read back by ldi_get_sleep.
		/// </summary>
		[DllImport("OIGlide.dll")]

		public static extern int ldi_set_sleep(int time);

		[DllImport("OIGlide.dll")]

		public static extern int ldi_get_sleep(out int time);
	}
}

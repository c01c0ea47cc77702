/*
 * Named integer constants for a microscope stage and device control library, plus one struct laid
 * out for marshalling to unmanaged code. The constants fall into three kinds: bit flags that can
 * be combined (return codes, status words, capability words, shutters and log levels), enumerated
 * ids that are only compared for equality (devices, axes, ramps, licenses), and numeric limits.
 * Several groups reuse the same numbers with different meanings, so a value only makes sense
 * alongside the group it was taken from.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace OasisLib
{
    /// <summary>
    /// Result codes. OI_OK is zero and every other code is a distinct single bit, so several
    /// failures can be ORed into one result. For example, OI_TIMEOUT | OI_COMM_INFAIL gives 0x1008.
    /// Test for success by comparing with OI_OK, because ANDing with zero never matches.
    /// </summary>
    public class RET_CODES
    {
        public const int OI_OK = 0x00; //No Error
        public const int OI_FAILED = 0x01; // General Error
        public const int OI_ABORT = 0x02;
        public const int OI_NOHARDWARE = 0x04;
        public const int OI_TIMEOUT = 0x08;         /* Hardware or PC Timeout Expired */
        public const int OI_INVALIDARG = 0x10;          /* eg Invalid Device Type,etc */
        public const int OI_HARDWAREBUSY = 0x20;
        public const int OI_ACCESSDENIED = 0x40;
        public const int OI_NOTSUPPORTED = 0x80;                /* eg 'S' cmd to Onyx */
        public const int OI_ILLEGALAXIS = 0x100;                /* Wrong Axis for device */
        public const int OI_INVALIDCONFIG = 0x200;      /* eg firmware option not fitted */
        public const int OI_MAXMOVEFAIL = 0x400;        /* exceeded max moves */
        public const int OI_COMM_OUTFAIL = 0x800;
        public const int OI_COMM_INFAIL = 0x1000;       /* no response from stage */
        public const int OI_ACK_FAIL = 0x2000;
    }

    /// <summary>
    /// Device ids are grouped in numeric bands with gaps between them, so they cannot serve as
    /// array indexes. OI_NOTFITTED is the only negative value and acts as the "nothing present"
    /// sentinel.
    /// </summary>
    public class DEVICES
    {
        public const int OI_NOTFITTED = -1;
        public const int OI_SIM = 0;
        public const int OI_OASIS = 1;
        public const int OI_REMOTE = 2;
        public const int OI_ONYX = 3;
        public const int OI_GLIDE = 4;
        public const int OI_LEICA_DM = 10;
        public const int OI_LEICA_DM2 = 11;
        public const int OI_LEICA_MZ = 12;
        public const int OI_LEICA_AHM = 13;
        public const int OI_LEICA_ISOPRO = 14;
        public const int OI_LEICA_ZOOM = 15;
        public const int OI_OLYMPUS_BX = 20;
        public const int OI_OLYMPUS_IX = 21;
        public const int OI_OLYMPUS_LASER_AF = 22;
        public const int OI_NAVITAR = 50;
        public const int OI_OPTEM = 51;
        public const int OI_NANOZ = 60;
        public const int OI_OASIS_DAC = 100;
        public const int OI_BLUE_DAC1 = 101;
        public const int OI_BLUE_DAC2 = 102;
        public const int OI_BLUE_DAC3 = 103;
        public const int OI_BLUE_DAC4 = 104;
        // Prior Proscan ids start at 80
        public const int OI_PRIOR_PROSCAN = 80;
        public const int OI_PRIOR_LUMEN = 81;
        // Cri Microcolor
        public const int OI_CRI_MICROCOLOR = 90;
        public const int OI_OASIS_FILTER = 110;
        public const int OI_SCHOTT_LAMP = 120;
        public const int OI_NIKON_NI = 200;
        public const int OI_CONIX = 300;
        public const int OI_ECHO = 400;
    }

    /// <summary>
    /// Several groups below reuse the same numbers, such as the axes, hardware types, connection
    /// types and motor types.
    /// </summary>
    public class CONST
    {
        // Axes
        public const int OI_XAXIS = 1;
        public const int OI_YAXIS = 2;
        public const int OI_ZAXIS = 3;
        public const int OI_FAXIS = 4; //For Leica DMI8
        public const int OI_TAXIS = 5;
        public const int OI_SAXIS = 6;   /* Splitter */
        //Hardware Types
        public const int OASIS_4I = 0;
        public const int OASIS_BLUE = 1;
        public const int OASIS_EXPRESS = 2;
        public const int OASIS_USB = 3;
        public const int OASIS_GLIDE = 4;
        public const int OASIS_REMOTE = 5;
        //Connection types
        public const int OI_TYPE_SIM = 0;
        public const int OI_TYPE_PCI = 1;
        public const int OI_TYPE_USB = 2;
        public const int OI_TYPE_NETWORK = 3;
        //Limits
        public const int OI_MAX_AXES = 20;
        public const int MAX_BOARDS = 4;
        public const int MAX_AXES_PER = 5;
        public const int OI_MULTI_MODE_ID = 0;
        public const int OI_MULTI_MODE_ROUTE = 1;
        public const int OI_TYPE_NOT_FITTED = 0;
        public const int OI_TYPE_STEPPER = 1;
        public const int OI_TYPE_DC = 2;
        public const int OI_TYPE_SIMULATED = 3;
        public const int OI_INITBY_MANUAL = 0;
        public const int OI_INITBY_SWITCH1 = 1;
        public const int OI_INITBY_SWITCH2 = 2;
        //Blue Hardware Modules
        public const int BLUE_EXPIO = 4;
        public const int BLUE_DAC = 5;
        //Ramps
        public const int OI_RAMP_SLOW = 0;
        public const int OI_RAMP_NORMAL = 1;
        public const int OI_RAMP_FAST = 2;
        public const int OI_RAMP_USER = 3;
        ////Cruise Speeds
        public const int OI_CRUISE_MIN = 0;
        public const int OI_CRUISE_MAX = 511;
        //Ramp Select
        public const int OI_RAMP_MIN = 0;
        public const int OI_RAMP_MAX = 3;
        //Drive speeds
        public const int OI_DRIVE_SPEED_MIN = -4096;
        public const int OI_DRIVE_SPEED_MAX = 4096;
        //Piezo
        public const int OI_PF_MULTI_PLANE = 0;
        public const int OI_PF_SINGLE_PLANE = 1;
        public const int OI_PF_LOCAL_MEAN = 2;
        public const int OI_PF_TRIANGULATE = 3;
        //Piezo synchronization with frame
        public const int OI_PIEZO_DONT_SET = 0;
        public const int OI_PIEZO_SET_ON_FRAME_IRQ = 1;
        public const int OI_PIEZO_SET_NOW = 2;
        //Report Z
        public const int OI_REPORT_Z_ACTIVE = 0;
        public const int OI_REPORT_Z_CUMUL = 1;
        // Filter init types
        public const int OI_FILTER_INIT_HOME = 0;
        public const int OI_FILTER_INIT_LIMITS = 1;
        public const int OI_FILTER_INIT_USER = 2;
        // Filter Types
        public const int OI_FILTER_OTHER = 0;
        public const int OI_FILTER_LUDL = 1;
        public const int OI_FILTER_PRIOR = 2;
        public const int OI_FILTER_SUTTER = 3;
        public const int OI_FILTER_LUMEN_WHEEL = 4;
        public const int OI_FILTER_LUMEN_SHUTTER = 5;
        /// <summary>
        /// OI_FILTER_TYPE_COUNT is one past the last filter type (0 to 5), so it can size tables
        /// indexed by filter type. It must be raised whenever a type is added.
        /// </summary>
        public const int OI_FILTER_TYPE_COUNT = 6;
//Shutter
        public const int SHUTTER1 = 0x01;
        public const int SHUTTER2 = 0x02;
        public const int SHUTTER3 = 0x04;
        public const int SHUTTER4 = 0x08;
        //Glide Serial Modes
        public const int OI_GLIDE_SERIAL_BOARD = 0;
        public const int OI_GLIDE_SERIAL_STAGE = 1;
        public const int OI_GLIDE_SERIAL_SYSTEM = 2;

    }


    /// <summary>
    /// The names shared with DEVICES carry identical numbers, so a value from either class compares
    /// equal to the other. This class covers fewer devices than DEVICES, because it has no entries
    /// for 120, 200, 300 or 400.
    /// </summary>
    public class HW_MODES
    {
        public const int OI_NOTFITTED = -1;
        public const int OI_SIM = 0;
        public const int OI_OASIS = 1;
        public const int OI_REMOTE = 2; /* Network-connected OASIS devices */
        public const int OI_ONYX = 3;
        public const int OI_GLIDE = 4;
        public const int OI_LEICA_DM = 10;
        public const int OI_LEICA_DM2 = 11;
        public const int OI_LEICA_MZ = 12;
        public const int OI_LEICA_AHM = 13;
        public const int OI_LEICA_ISOPRO = 14;
        public const int OI_LEICA_ZOOM = 15;
        public const int OI_OLYMPUS_BX = 20;
        public const int OI_OLYMPUS_IX = 21;
        public const int OI_OLYMPUS_LASER_AF = 22;
        public const int OI_NAVITAR = 50;
        public const int OI_OPTEM = 51;
        public const int OI_NANOZ = 60;
        public const int OI_OASIS_DAC = 100;
        public const int OI_BLUE_DAC1 = 101;
        public const int OI_BLUE_DAC2 = 102;
        public const int OI_BLUE_DAC3 = 103;
        public const int OI_BLUE_DAC4 = 104;
        // Prior Proscan ids start at 80
        public const int OI_PRIOR_PROSCAN = 80;
        public const int OI_PRIOR_LUMEN = 81;
        // Cri Microcolor
        public const int OI_CRI_MICROCOLOR = 90;
        public const int OI_OASIS_FILTER = 110;
    }

    /// <summary>
    /// OI_CHANGER_TYPE_NONE is -1 and acts as the sentinel. The real changer types run contiguously
    /// from 0 to 7.
    /// </summary>
    public class CHANGER_TYPES
    {
        public const int OI_CHANGER_TYPE_NONE = -1;
        public const int OI_CHANGER_TYPE_FILTER = 0;
        public const int OI_CHANGER_TYPE_SHUTTER = 1;
        public const int OI_CHANGER_TYPE_OBS = 2;
        public const int OI_CHANGER_TYPE_LAMP = 3;
        public const int OI_CHANGER_TYPE_USER = 4;
        public const int OI_CHANGER_TYPE_IO = 5;
        public const int OI_CHANGER_TYPE_ONOFF = 6;
        public const int OI_CHANGER_TYPE_CHANNEL = 7;

    }

    /// <summary>
    /// Axis status bits are meant to be tested with AND against a status word. The positive soft
    /// limit (0x004) sits below the positive physical limit (0x008), so the listing order does not
    /// follow bit order.
    /// </summary>
    public class STATUS_CODES
    {
        public const int S_LIMIT_PHY_NEG = 0x001;   /* Motor fell off 'negative' sensor */
        public const int S_LIMIT_USR_NEG = 0x002;   /* soft neg limit exceeded */
        public const int S_LIMIT_PHY_POS = 0x008;   /* Motor fell off 'positive' sensor */
        public const int S_LIMIT_USR_POS = 0x004;   /* soft pos limit exceeded in 'FORWARD'*/
        public const int S_LIMIT_USR_NEG_SET = 0x010;       /* soft neg limit set */
        public const int S_LIMIT_USR_POS_SET = 0x020;       /* soft pos limit set */
        public const int S_INITIALIZED = 0x040;             /* Axis has been initialized */
        public const int S_DIRECTION = 0x080;       /* Current Direction of axis : 0 Reverse, 1 Forward */
        public const int S_MOVING = 0x100;          /* Axis is moving */
        public const int S_ENCODER_DIRECTION = 0x200;       /* Encoder Direction - Last encoder direction change*/
        public const int S_ENCODER_MOVING = 0x400;  /* Encoder Moving - Encoder direction changed in last 0.5 sec*/
        //Motor Status (MST)
        public const int S_MOTOR_DETECTED = 0x8000;  /* Motor Detected (Aragon A only) */
        //Oasis4EX Only
        //PCBSTS
        public const int S_PCB_MOTOR_VOLTS_OK = 0x01;
        public const int S_PCB_TEMP_OK = 0x02;
        public const int S_PCB_ADC_YIN_OK = 0x04;
        public const int S_PCB_ADC_XIN_OK = 0x08;
        public const int S_PCB_AF_FITTED = 0x10;
        /// <summary>
        /// AF_TYPE0 and AF_TYPE1 are two separate bits that can be read together.
        /// </summary>
        public const int S_PCB_AF_TYPE0 = 0x20;
        public const int S_PCB_AF_TYPE1 = 0x40;
        public const int S_PCB_VIDEO_ENCODER_OK = 0x80;
        public const int S_PCB_CAMERA_DETECTED = 0x100;
        public const int S_PCB_CAMERA_CHANNEL = 0x200;
        public const int S_PCB_CAMERA_FREQ = 0x400;
        public const int S_PCB_CAMERA_TYPE = 0x800;
        public const int S_PCB_SERIAL_DEV_DETECTED = 0x1000;
        public const int S_PCB_MOUSE_DETECTED = 0x2000;
        public const int S_PCB_TRACKBALL_FITTED = 0x4000;
        /// <summary>
        /// The joystick bit is 0x10000; 0x8000 is not assigned in this group.
        /// </summary>
        public const int S_PCB_JOYSTICK_FITTED = 0x10000;
        public const int S_PCB_FLASH_OI_OK = 0x40000;
        public const int S_PCB_FLASH_USER_OK = 0x80000;
        //PCBEXSTS
        public const int S_PCBEX_XA1_FITTED = 0x04;
        public const int S_PCBEX_DC1_FITTED = 0x01;

    }

    //Generic Codes to position axes in OIC_Levels
    public class OI_COMPONENTS
    {
        /// <summary>
        /// These are position codes, not bit flags. FOCUS and COARSEFOCUS are both 2, and FILTER
        /// and FILTER1 are both 8, so the code alone cannot tell those pairs apart.
        /// </summary>
        public const int OI_CFG_DEVICES = 0;
        public const int OI_CFG_STAGE = 1;
        public const int OI_CFG_FOCUS = 2;
        public const int OI_CFG_COARSEFOCUS = 2;
        public const int OI_CFG_FINEFOCUS = 3;
        public const int OI_CFG_AUTOFOCUS = 4;
        public const int OI_CFG_SMARTFOCUS = 5;
        public const int OI_CFG_FILTER = 8;
        public const int OI_CFG_FILTER1 = 8;
        /// <summary>
        /// Filters 2 to 8 use the contiguous range 16 to 22, not 9 onward. Their bits overlap other
        /// codes (17 is 16 | 1), so ORing component codes together gives ambiguous results.
        /// </summary>
        public const int OI_CFG_FILTER2 = 16;
        public const int OI_CFG_FILTER3 = 17;
        public const int OI_CFG_FILTER4 = 18;
        public const int OI_CFG_FILTER5 = 19;
        public const int OI_CFG_FILTER6 = 20;
        public const int OI_CFG_FILTER7 = 21;
        public const int OI_CFG_FILTER8 = 22;
        public const int OI_CFG_TURRET = 32;
        public const int OI_CFG_LAMP1 = 64;
        public const int OI_CFG_LAMP2 = 128;
        /// <summary>
        /// Shutters 1 to 4 take the consecutive values 256 to 259.
        /// </summary>
        public const int OI_CFG_SHUTTER1 = 256;
        public const int OI_CFG_SHUTTER2 = 257;
        public const int OI_CFG_SHUTTER3 = 258;
        public const int OI_CFG_SHUTTER4 = 259;
        public const int OI_CFG_CHANGER = 4096;

    }

    /// <summary>
    /// Capability words are bit sets. The turret and focus groups reuse the same low bits (0x01 is
    /// both AUTOMOVE and SOFTLIMIT), so a bit is only meaningful against the capability word of the
    /// matching device kind. OI_CAP_DEVICE_UNLICENSED and the 0x1000 to 0x4000 flags do not overlap
    /// any of them.
    /// </summary>
    public class CAPABILITIES
    {
        public const int OI_CAP_DEVICE_UNLICENSED = 0x10000000;
        public const int OI_TURRET_CAP_AUTOMOVE = 0x01;
        public const int OI_TURRET_CAP_ADDREMOVE = 0x02;
        public const int OI_TURRET_CAP_PROMOTE = 0x04;
        public const int OI_TURRET_CAP_TOPLENS = 0x08;
        public const int OI_TURRET_CAP_LAMP = 0x10;
        public const int OI_TURRET_CAP_APERTURE = 0x20;
        public const int OI_TURRET_CAP_ZOOM = 0x40;
        public const int OI_FOCUS_CAP_SOFTLIMIT = 0x01;
        public const int OI_FOCUS_CAP_HARDLIMIT = 0x02;
        public const int OI_FOCUS_CAP_FASTUPDATE = 0x04;
        public const int OI_FOCUS_CAP_PREDICTIVE = 0x08;
        public const int OI_FOCUS_CAP_SERIAL = 0x10;
        public const int OI_FOCUS_CAP_TRIGGER_IN = 0x20;
        public const int OI_FOCUS_CAP_TRIGGER_OUT = 0x40;
        public const int OI_FOCUS_CAP_PREDZSYNC = 0x100;
        public const int OI_FOCUS_CAP_TURBO = 0x200;
        public const int OI_CAP_RESET       =0x1000;
        public const int OI_CAP_TURBOSCAN       =0x2000;
        public const int OI_CAP_FASTUPDATE      =0x4000;
    }

    public class LICENSE_CODES
    {
        // Base_Command_Flags_id
        public const int OI_LIC_ACTIVEX = 0;
        public const int OI_LIC_SYNCRO = 1;
        public const int OI_LIC_SURVEYOR = 2;
        public const int OI_LIC_TURBOSCAN = 3;
        public const int OI_LIC_OLYMPUS = 4;
        public const int OI_LIC_DISCEXP = 5;
        public const int OI_LIC_NAVIGATOR = 6;
        public const int OI_LIC_ZSTACK = 7;
        public const int OI_LIC_MARKFIND = 8;
        public const int OI_LIC_SURVEYORLITE = 9;
        public const int OI_LIC_SLIDEX = 10;
        public const int OI_LIC_MULTICHAN = 11;
        public const int OI_LIC_DETECTOR = 12;
        public const int OI_LIC_SLIDELOADER = 13;
        public const int OI_LIC_WAFERSHUTTLE = 14;
        public const int OI_LIC_GLISSANDO = 15;
        public const int OI_LIC_ZSTACK_PLUS = 16;
        public const int OI_LIC_PREMIER= 17;
        public const int OI_LIC_EXTRA = 100;
    }

    /// <summary>
    /// Log levels are bits that are ORed into a selection. For example, OI_LOG_CMD | OI_LOG_ERROR
    /// gives 0x0401.
    /// </summary>
    public class LOG_LEVELS
    {
        public const int OI_LOG_CMD = 0x0001;
        public const int OI_LOG_DRIVER_CMD = 0x0002;
        public const int OI_LOG_BASIC_READS = 0x0004;
        public const int OI_LOG_POS_READS = 0x0008;
        public const int OI_LOG_STATUS_READS = 0x0010;
        public const int OI_LOG_POS_READS_DRV = 0x0020;
        public const int OI_LOG_STATUS_READS_DRV = 0x0040;
        public const int OI_LOG_DRIVER = 0x0080;
        public const int OI_LOG_PRED_Z = 0x0100;
        public const int OI_LOG_PRED_Z_UPDATES = 0x0200;
        public const int OI_LOG_ERROR = 0x0400;
        public const int OI_LOG_COMMS = 0x0800;
        public const int OI_LOG_DIAG = 0x8000;
        /// <summary>
        /// OI_LOG_ALL sets all 16 low bits, including 0x1000 to 0x4000, which have no named level
        /// here.
        /// </summary>
        public const int OI_LOG_ALL = 0xffff;
    }

    /// <summary>
    /// The struct has no layout attribute, so C# lays it out sequentially. The field order (id,
    /// name, wavelength) therefore fixes the unmanaged layout and must not be rearranged.
    /// </summary>
    public struct ldi_channel
    {
        public int id;
        /// <summary>
        /// ByValTStr with SizeConst 64 embeds a fixed 64-character buffer inline between the two
        /// ints. Under the default Ansi character set this is 64 bytes. On marshalling, the string
        /// holds at most 63 characters plus the terminating null, and longer names are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        public string name;
        public int wavelength;
    }

}

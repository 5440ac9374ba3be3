/*
 * Holds process-wide settings and numeric property ids as static properties. The five flags and
 * the tara offset are read once from the application settings when the class is first used, and
 * assigning them later changes the value only for the running process. The ids form two separate
 * families, device and sensor, and both start at 0, so an id means something only together with
 * its family. The two sensor arrays sort sensor ids into a mandatory set and an optional set.
 */
namespace VisuPress.CoreTypes
{
  public static class BaseConstants
  {

    /// <summary>
    /// This is getter-only, so unlike the other members here it cannot be reassigned at run time.
    /// </summary>
    public static double RECORDFORMATVERSION_USESFLOAT_SENSORVALUES { get; } = 4.3;

    /// <summary>
    /// These initializers run once, in declaration order, during static initialization, so a
    /// settings change made afterwards is not seen unless the property is assigned again.
    /// </summary>
    public static bool CompressBinaryRecords { get; set; } = VisuPressBaseComponents.Properties.Settings.Default.CompressBinaryRecords;
    public static bool UseCRC32ForTransactions { get; set; } = VisuPressBaseComponents.Properties.Settings.Default.UseCRC32ForTransactions;
    public static bool CommunicationIsBigEndian { get; set; } = VisuPressBaseComponents.Properties.Settings.Default.CommunicationIsBigEndian;
    public static bool SerializeRecordsAsBinary { get; set; } = VisuPressBaseComponents.Properties.Settings.Default.SerializeRecordsAsBinary;
    public static float TaraValuesOffset { get; set; } = VisuPressBaseComponents.Properties.Settings.Default.TaraValuesOffset;

    /// <summary>
    /// Device property ids 0 to 13 are contiguous, and the remaining device ids sit apart from that
    /// block.
    /// </summary>
    public static ushort PROP_DEVICE_TYPE { get; set; } = 0;
    public static ushort PROP_DEVICE_SUBTYPE { get; set; } = 1;
    public static ushort PROP_DEVICE_PRODUCTVERSION { get; set; } = 2;
    public static ushort PROP_DEVICE_HWVERSION { get; set; } = 3;
    public static ushort PROP_DEVICE_FWVERSION_MICROPROC { get; set; } = 4;
    public static ushort PROP_DEVICE_SERIALNUMBER { get; set; } = 5;
    public static ushort PROP_DEVICE_FWVERSION_COMMMODULE { get; set; } = 6;
    public static ushort PROP_DEVICE_FWVERSION_COMMMODULE_BUILDHASH { get; set; } = 7;
    public static ushort PROP_DEVICE_FWVERSION_COMMMODULE_BUILDDESCRIPTION { get; set; } = 8;
    public static ushort PROP_DEVICE_FWVERSION_MICROPROC_BUILDHASH { get; set; } = 9;
    public static ushort PROP_DEVICE_FWVERSION_MICROPROC_BUILDDESCRIPTION { get; set; } = 10;
    public static ushort PROP_DEVICE_AMPLIFIER_GAIN { get; set; } = 11;
    public static ushort PROP_DEVICE_AMPLIFIER_OFFSET { get; set; } = 12;
    public static ushort PROP_DEVICE_IMUSUPPORTEDVERSION { get; set; } = 13;
    public static ushort PROP_DEVICE_ORTHOSISPOSITION { get; set; } = 0x0100;
    /// <summary>
    /// 0xFEFC to 0xFEFE lie far above the contiguous ids, and 0xFEFE also appears as
    /// PROP_SENSOR_RECORDREPAIRED, so a raw 0xFEFE cannot tell device from sensor without its
    /// family.
    /// </summary>
    public static ushort PROP_DEVICE_DESIREDSCANFREQ { get; set; } = 0xFEFC;
    public static ushort PROP_DEVICE_USEDSCANFREQ { get; set; } = 0xFEFD;
    public static ushort PROP_DEVICE_RECORDREPAIRED { get; set; } = 0xFEFE;
    
    /// <summary>
    /// Sensor ids run contiguously from 0 to 40 and overlap the device ids numerically, for example
    /// PROP_SENSOR_TYPE equals PROP_DEVICE_TYPE.
    /// </summary>
    public static ushort PROP_SENSOR_TYPE { get; set; } = 0;
    public static ushort PROP_SENSOR_SUBTYPE { get; set; } = 1;
    public static ushort PROP_SENSOR_PRODUCTVERSION { get; set; } = 2;
    public static ushort PROP_SENSOR_HWVERSION { get; set; } = 3;
    public static ushort PROP_SENSOR_MODEL { get; set; } = 4;
    public static ushort PROP_SENSOR_SERIALNUMBER { get; set; } = 5;
    public static ushort PROP_SENSOR_LIFETIMEINFO { get; set; } = 6;
    public static ushort PROP_SENSOR_LASTCALIBRATED { get; set; } = 7;
    public static ushort PROP_SENSOR_NUMOFCELLS { get; set; } = 8;
    public static ushort PROP_SENSOR_CELLMAPPING { get; set; } = 9;
    /// <summary>
    /// The calibration coefficient ids do not follow coefficient order: C2 is 10, C1 is 11, C0 is
    /// 12, C3 is 13 and C4 is 14, so code must use the names rather than compute an id from a
    /// coefficient index.
    /// </summary>
    public static ushort PROP_SENSOR_CALIBRATIONDATA_C2 { get; set; } = 10;
    public static ushort PROP_SENSOR_CALIBRATIONDATA_C1 { get; set; } = 11;
    public static ushort PROP_SENSOR_CALIBRATIONDATA_C0 { get; set; } = 12;
    public static ushort PROP_SENSOR_CALIBRATIONDATA_C3 { get; set; } = 13;
    public static ushort PROP_SENSOR_CALIBRATIONDATA_C4 { get; set; } = 14;
    public static ushort PROP_SENSOR_CALIBRATION_REFERENCEVOLTAGE { get; set; } = 15;
    public static ushort PROP_SENSOR_CALIBRATION_PROBEDIAMETER { get; set; } = 16;
    public static ushort PROP_SENSOR_SENSORSURFACEAREA { get; set; } = 17;
    public static ushort PROP_SENSOR_SPECIFICTRACERESISTANCE { get; set; } = 18;
    public static ushort PROP_SENSOR_REFERENCELINELENGTH { get; set; } = 19;
    public static ushort PROP_SENSOR_REFERENCELINEWIDTH { get; set; } = 20;
    public static ushort PROP_SENSOR_REFERENCELINEINDEX { get; set; } = 21;
    public static ushort PROP_SENSOR_TRACELENGTHCONNECTORLINE { get; set; } = 22;
    public static ushort PROP_SENSOR_TRACEWIDTHCONNECTORLINE { get; set; } = 23;
    public static ushort PROP_SENSOR_TRACELENGTHTAXEL2TAXEL { get; set; } = 24;
    public static ushort PROP_SENSOR_TRACEWIDTHTAXEL2TAXEL { get; set; } = 25;
    public static ushort PROP_SENSOR_CONNECTIONINDEX { get; set; } = 26;
    public static ushort PROP_SENSOR_LINECONFIGURATION { get; set; } = 27;
    public static ushort PROP_SENSOR_SPFVERSION { get; set; } = 28;
    public static ushort PROP_SENSOR_P_MAXCALIBRATION { get; set; } = 29;
    public static ushort PROP_SENSOR_CONTOURPOINTS { get; set; } = 30;
    public static ushort PROP_SENSOR_CELLPOSITIONPOINTS { get; set; } = 31;
    public static ushort PROP_SENSOR_ROTATIONANGLE { get; set; } = 32;
    public static ushort PROP_SENSOR_MIRRORH { get; set; } = 33;
    public static ushort PROP_SENSOR_MIRRORV { get; set; } = 34;
    public static ushort PROP_SENSOR_WIDTH_IN_MM { get; set; } = 35;
    public static ushort PROP_SENSOR_HEIGHT_IN_MM { get; set; } = 36;
    public static ushort PROP_SENSOR_OPT_RENDERWIDTH_IN_PX { get; set; } = 37;
    public static ushort PROP_SENSOR_OPT_RENDERHEIGHT_IN_PX { get; set; } = 38;
    public static ushort PROP_SENSOR_LIFETIMEINFOLIMIT { get; set; } = 39;
    public static ushort PROP_SENSOR_LIFETIMEINFOTHRESHOLD { get; set; } = 40;
    
    public static ushort PROP_SENSOR_RECORDREPAIRED { get; set; } = 0xFEFE;

    /// <summary>
    /// The array is built from the id values as they are at static initialization. This works only
    /// because the ids are declared above it, and assigning a PROP_SENSOR_* id later does not
    /// update the array. Every caller gets the same array instance, so writing into an element
    /// changes it for all readers.
    /// </summary>
    public static ushort[] ARR_PROP_SENSOR_MANDATORY { get;} = { PROP_SENSOR_TYPE, PROP_SENSOR_SUBTYPE, PROP_SENSOR_PRODUCTVERSION, PROP_SENSOR_HWVERSION, PROP_SENSOR_MODEL,
                                                                 PROP_SENSOR_SERIALNUMBER, PROP_SENSOR_NUMOFCELLS, PROP_SENSOR_SENSORSURFACEAREA, PROP_SENSOR_SPFVERSION };

    /// <summary>
    /// This holds seventeen ids. Together with the nine mandatory ones they still leave some sensor
    /// ids out, for example PROP_SENSOR_CELLMAPPING and PROP_SENSOR_LIFETIMEINFOTHRESHOLD appear in
    /// neither list. The same snapshot and shared-instance rules apply as for the mandatory array.
    /// </summary>
    public static ushort[] ARR_PROP_SENSOR_OPTIONAL { get;} = { PROP_SENSOR_LIFETIMEINFO, PROP_SENSOR_LIFETIMEINFOLIMIT, PROP_SENSOR_LASTCALIBRATED, PROP_SENSOR_CALIBRATIONDATA_C4,
                                                               PROP_SENSOR_CALIBRATIONDATA_C3, PROP_SENSOR_CALIBRATIONDATA_C2, PROP_SENSOR_CALIBRATIONDATA_C1, PROP_SENSOR_CALIBRATIONDATA_C0,
                                                               PROP_SENSOR_WIDTH_IN_MM, PROP_SENSOR_HEIGHT_IN_MM, PROP_SENSOR_OPT_RENDERWIDTH_IN_PX, PROP_SENSOR_OPT_RENDERHEIGHT_IN_PX,
                                                               PROP_SENSOR_CONTOURPOINTS, PROP_SENSOR_CELLPOSITIONPOINTS, PROP_SENSOR_ROTATIONANGLE, PROP_SENSOR_MIRRORH, PROP_SENSOR_MIRRORV };

  }
}

using System;

namespace FREngine;

/// <summary>
/// Every enum here declares int as its underlying type, so each value crosses to the native
/// interfaces as a 32-bit integer. Existing numbers must never change. PR_Text is 0 and is the
/// default role.
/// </summary>
public enum ParagraphRoleEnum : int
{
  /// <summary>
  /// Text
  /// </summary>
  PR_Text = 0,

  /// <summary>
  /// Table text
  /// </summary>
  PR_TableText = 1,

  /// <summary>
  /// Heading
  /// </summary>
  PR_Heading = 2,

  /// <summary>
  /// Heading number
  /// </summary>
  PR_HeadingNumber = 3,

  /// <summary>
  /// Table heading
  /// </summary>
  PR_TableHeading = 4,

  /// <summary>
  /// Picture caption
  /// </summary>
  PR_PictureCaption = 5,

  /// <summary>
  /// Table caption
  /// </summary>
  PR_TableCaption = 6,

  /// <summary>
  /// Table of contents
  /// </summary>
  PR_TableOfContents = 7,

  /// <summary>
  /// Footnote
  /// </summary>
  PR_Footnote = 8,

  /// <summary>
  /// Endnote
  /// </summary>
  PR_Endnote = 9,

  /// <summary>
  /// Running title
  /// </summary>
  PR_RunningTitle = 10,

  /// <summary>
  /// Barcode
  /// </summary>
  PR_Barcode = 11,

  /// <summary>
  /// Garbage
  /// </summary>
  PR_Garbage = 12,

  /// <summary>
  /// Other text
  /// </summary>
  PR_Other = 13,
}


/// <summary>
/// PTA_Left is 0 and is the default tab alignment.
/// </summary>
public enum ParagraphTabAlignmentEnum : int
{
  /// <summary>
  /// Left aligned tab
  /// </summary>
  PTA_Left = 0,

  /// <summary>
  /// Right aligned tab
  /// </summary>
  PTA_Right = 1,

  /// <summary>
  /// Centered tab
  /// </summary>
  PTA_Center = 2,
}


/// <summary>
/// PCM_KeepColority is 0, so an unset field keeps the picture's colority.
/// </summary>
public enum PictureColorityModeEnum : int
{
  /// <summary>
  /// Keep the colority of picture in the image
  /// </summary>
  PCM_KeepColority = 0,

  /// <summary>
  /// Force the colority of picture in the image to gray
  /// </summary>
  PCM_ForceToGray = 1,

  /// <summary>
  /// Force the colority of picture in the image to bw
  /// </summary>
  PCM_ForceToBw = 2,
}


/// <summary>
/// QPM_Begin is 0, so an unset value pushes the image to the front of the queue, not the end.
/// </summary>
public enum QueuePushingModeEnum : int
{
  /// <summary>
  /// Push the image into the queue beginning
  /// </summary>
  QPM_Begin = 0,

  /// <summary>
  /// Push the image into the queue end
  /// </summary>
  QPM_End = 1,
}


/// <summary>
/// PSM_RTFPlainText is 0 and is the default synthesis mode.
/// </summary>
public enum RTFPageSynthesisModeEnum : int
{
  /// <summary>
  /// Plain text mode
  /// </summary>
  PSM_RTFPlainText = 0,

  /// <summary>
  /// Format paragraphs mode
  /// </summary>
  PSM_RTFFormatParagraphs = 1,

  /// <summary>
  /// Exact copy mode
  /// </summary>
  PSM_RTFExactCopy = 2,

  /// <summary>
  /// Editable copy mode
  /// </summary>
  PSM_RTFEditableCopy = 3,
}


/// <summary>
/// TRT_Unknown is 0, so a zero-initialised field holds the "does not exist" state rather than a
/// usable reading type.
/// </summary>
public enum ReadingTypeEnum : int
{
  /// <summary>
  /// Such mode doesn't exist in Table Text Recognition
  /// </summary>
  TRT_Unknown = 0,

  /// <summary>
  /// Reading type is based on lines
  /// </summary>
  TRT_LinesBased = 1,

  /// <summary>
  /// Reading type is based on columns
  /// </summary>
  TRT_ColumnsBased = 2,
}


/// <summary>
/// RM_Normal is 0 and is the default recognition mode.
/// </summary>
public enum RecognitionModeEnum : int
{
  /// <summary>
  /// Recognition using a normal algorithm
  /// </summary>
  RM_Normal = 0,

  /// <summary>
  /// Recognition using a fast algorithm
  /// </summary>
  RM_Fast = 1,

  /// <summary>
  /// Recognition using an accurate algorithm
  /// </summary>
  RM_Accurate = 2,
}


/// <summary>
/// RDM_Auto is 0 and is the default detection mode.
/// </summary>
public enum ResolutionDetectionModeEnum : int
{
  /// <summary>
  /// Automatically
  /// </summary>
  RDM_Auto = 0,

  /// <summary>
  /// Fast mode
  /// </summary>
  RDM_Fast = 1,
}


/// <summary>
/// RT_UnknownRotation is -1, so default(RotationTypeEnum) is RT_NoRotation (0) and not the unknown
/// state. A zero-initialised field therefore reads as "no rotation" rather than "undetermined".
/// </summary>
public enum RotationTypeEnum : int
{
  /// <summary>
  /// Rotatation is undetermined
  /// </summary>
  RT_UnknownRotation = -1,

  /// <summary>
  /// No rotatation is matched
  /// </summary>
  RT_NoRotation = 0,

  /// <summary>
  /// Clockwise direction rotatation
  /// </summary>
  RT_Clockwise = 1,

  /// <summary>
  /// Counterclockwise direction rotatation
  /// </summary>
  RT_Counterclockwise = 2,

  /// <summary>
  /// Upside down rotatation
  /// </summary>
  RT_Upsidedown = 3,
}


/// <summary>
/// The members are single bits, so they can be combined with a bitwise OR. No member has the value
/// 0, so default(ScanBrightnessControlEnum) matches no named mode and must be set explicitly before
/// it is passed on.
/// </summary>
[Flags]
public enum ScanBrightnessControlEnum : int
{
  /// <summary>
  /// puts the scanner in the brightness control aid mode. Supported in FREngine
  /// objects.
  /// </summary>
  SBC_Fine = 1,

  /// <summary>
  /// puts the scanner in the normal or automatic brightness control mode.
  /// Supported by FREngine objects and Scan Source UI.
  /// </summary>
  SBC_Scanner = 2,

  /// <summary>
  /// puts the scanner in the addition to brightness control aid mode. Supported
  /// by FREngine objects and Scan Source UI.
  /// </summary>
  SBC_Manual = 4,
}


/// <summary>
/// The members are bits 1, 2, 4 and 8. Combining them with OR gives a set of modes, for example
/// Grayscale | Color = 6. No member has the value 0, so the default matches no named color mode.
/// </summary>
[Flags]
public enum ScanColorModeEnum : int
{
  ///<summary>
  /// Scanned image will be in B/W format
  ///</summary>
  SCM_BlackAndWhite = 1,

  ///<summary>
  /// Scanned image will be in gray scale
  ///</summary>
  SCM_Grayscale = 2,

  ///<summary>
  /// Scanned image will be in color
  ///</summary>
  SCM_Color = 4,

  ///<summary>
  /// Scanner decides about best color mode to use
  ///</summary>
  SCM_Auto = 8,
}


/// <summary>
/// SCT_NoCompression is 0, so it cannot be tested as a bit. HasFlag(SCT_NoCompression) returns true
/// for every value, so check for no compression by comparing the whole value with 0.
/// </summary>
[Flags]
public enum ScanCompressionTypeEnum : int
{
  ///<summary>
  /// image will be not compressed
  ///</summary>
  SCT_NoCompression = 0,

  ///<summary>
  /// image will be compressed using CCITT Group 3 compression.
  /// This compression is used for fax transmission. May be applied only to B/W pictures.
  ///</summary>
  SCT_CcittGroup3 = 1,

  ///<summary>
  /// image will be compressed using CCITT Group 4 compression.
  /// This compression is used for fax transmission. May be applied only to B/W pictures.
  ///</summary>
  SCT_CcittGroup4 = 2,

  ///<summary>
  /// image will be compressed using Jpeg compression
  ///</summary>
  SCT_JpegJfif = 4,
}


/// <summary>
/// The values start at 1, so default(ScanPaperFeedModeEnum) is 0, which is not a defined mode. It
/// is a single choice, not flags, even though its values look like bits.
/// </summary>
public enum ScanPaperFeedModeEnum : int
{
  /// <summary>
  /// puts the scanner in the flatbed mode where one scan is possible.
  /// </summary>
  SPFM_Flatbed = 1,

  /// <summary>
  /// puts the scanner in the auto feeder mode where automatic loading and
  /// scanning of subsequent pages is possible. Auto feeder may be used with
  /// flatbed.
  /// </summary>
  SPFM_AutoFeeder = 2,
}


/// <summary>
/// SPS_None (0) is the default value. The named sizes run from 1 to 45 with no gaps, and SPS_Custom
/// sits far above them.
/// </summary>
public enum ScanPaperSizeEnum : int
{
  ///<summary> the size is not set
  ///</summary>
  SPS_None = 0,

  /// <summary>
  /// These numbers are passed to the engine as raw 32-bit integers. Inserting or reordering a
  /// member shifts every later paper size, so only append new sizes, and keep them below
  /// SPS_Custom.
  /// </summary>
  SPS_Tabloid = 1,
  SPS_Fanfold = 2,
  SPS_Legal = 3,
  SPS_Folio = 4,
  SPS_Letter = 5,
  SPS_Slide = 6,
  SPS_Executive = 7,
  SPS_Statement = 8,
  SPS_GermanLegalFanfold = 9,
  SPS_GermanFanfold = 10,
  SPS_A0 = 11,
  SPS_A1 = 12,
  SPS_A2 = 13,
  SPS_A3 = 14,
  SPS_A4 = 15,
  SPS_A5 = 16,
  SPS_B1ISO = 17,
  SPS_B2ISO = 18,
  SPS_B3ISO = 19,
  SPS_B4ISO = 20,
  SPS_B5ISO = 21,
  SPS_B6ISO = 22,
  SPS_B4JIS = 23,
  SPS_B5JIS = 24,
  SPS_B6JIS = 25,
  SPS_C3 = 26,
  SPS_C4 = 27,
  SPS_C5 = 28,
  SPS_C6 = 29,
  SPS_RA2 = 30,
  SPS_RA3 = 31,
  SPS_RA4 = 32,
  SPS_QUARTO = 33,
  SPS_DL = 34,
  SPS_Envelope14 = 35,
  SPS_Envelope12 = 36,
  SPS_Envelope11 = 37,
  SPS_Envelope10 = 38,
  SPS_Envelope9 = 39,
  SPS_EnvelopeCheck = 40,
  SPS_EnvelopeMonarch = 41,
  SPS_A6 = 42,
  SPS_A7 = 43,
  SPS_A8 = 44,

  ///<summary> the scanner will automatically detect the paper size
  ///</summary>
  SPS_Auto = 45,

  ///<summary> custom paper size. It may specified in
  /// <see cref="FREngine.IScanParameters.CustomPaperSize"/>
  ///</summary>
  SPS_Custom = (1 << 16) - 1,
}


/// <summary>
/// SPM_None is 0, so by default there is no pause between scanning iterations.
/// </summary>
public enum ScanPauseModeEnum : int
{
  /// <summary>
  /// specifies the scanner not to pause between scanning iterations.
  /// </summary>
  SPM_None = 0,

  /// <summary>
  /// specifies the scanner to pause for a preset delay between scanning
  /// iterations.
  /// </summary>
  SPM_PresetDelay = 1,

  /// <summary>
  /// specifies the scanner to pause until user action between scanning
  /// iterations.
  /// </summary>
  SPM_PromptForProceeding = 2,
}


/// <summary>
/// Each angle is a separate bit: 1, 2, 4 and 8. A set of allowed angles is their OR, for example 90
/// | 270 = 2 | 8 = 10. No member has the value 0, so default(ScanRotationAngleEnum) names no angle.
/// </summary>
[Flags]
public enum ScanRotationAngleEnum : int
{
  /// <summary> 0 degree rotation </summary>
  SPRA_Rotation0 = 1 << 0,
  /// <summary> 90 degree rotation </summary>
  SPRA_Rotation90 = 1 << 1,
  /// <summary> 180 degree rotation </summary>
  SPRA_Rotation180 = 1 << 2,
  /// <summary> 270 degree rotation </summary>
  SPRA_Rotation270 = 1 << 3,
}


/// <summary>
/// SSAT_All (2) is a separate value, not Twain | Wia, because this is not a flags enum and Twain is
/// 0.
/// </summary>
public enum ScanSourceApiTypeEnum : int
{
  ///<summary>
  /// TWAIN interface version 1.8 or higher
  ///</summary>
  SSAT_Twain = 0,

  ///<summary>
  /// Microsoft WIA interface version 1.0 or higher
  ///</summary>
  SSAT_Wia = 1,

  ///<summary>
  /// both TWAIN and WIA
  ///</summary>
  SSAT_All = 2,
}


/// <summary>
/// SS_Disconnected is 0, so a zero-initialised status reads as disconnected.
/// </summary>
public enum ScanSourceStatusEnum : int
{
  ///<summary>
  /// the scan source is not connected
  ///</summary>
  SS_Disconnected = 0,

  ///<summary>
  /// the scan source is in idle state and available for scanning
  ///</summary>
  SS_Idle = 1,

  ///<summary>
  /// the scan source is currently busy with connection or scanning
  ///</summary>
  SS_Busy = 2,
}


/// <summary>
/// SSUIT_All has its own bit (4). It is not the union of SSUIT_Fine and SSUIT_Scanner: combining
/// those two gives 3, which is a different value from SSUIT_All.
/// </summary>
[Flags]
public enum ScanSourceUITypeEnum : int
{
  /// <summary> None panel </summary>
  SSUIT_None = 0,
  /// <summary> See ScanBrightnessControlEnum.SBC_Fine </summary>
  SSUIT_Fine = 1 << 0,
  /// <summary> See ScanBrightnessControlEnum.SBC_Scanner </summary>
  SSUIT_Scanner = 1 << 1,
  /// <summary> Both fine and scanner panels </summary>
  SSUIT_All = 1 << 2,
}


/// <summary>
/// ST_Unknown is 0 and is the default separator type.
/// </summary>
public enum SeparatorTypeEnum : int
{
  /// <summary>
  /// Separator type is indefinite
  /// </summary>
  ST_Unknown = 0,

  /// <summary>
  /// Solid type separator
  /// </summary>
  ST_Solid = 1,

  /// <summary>
  /// Dot type separator
  /// </summary>
  ST_Dotted = 2,
}


/// <summary>
/// SCM_Unknown is 0, so an unset mode is neither "always" nor "never".
/// </summary>
public enum SkewCorrectionModeEnum : int
{
  /// <summary>
  /// Skew correction mode is undetermined
  /// </summary>
  SCM_Unknown = 0,

  /// <summary>
  /// Correction is applied according to condition and angle settings in the
  /// page
  /// </summary>
  SCM_AccordingToPage = 1,

  /// <summary>
  /// Regardless of page settings skew correction will always be applied
  /// </summary>
  SCM_Always = 2,

  /// <summary>
  /// Regardless of page settings skew correction will never be applied
  /// </summary>
  SCM_Never = 3,
}


/// <summary>
/// CRM_Auto is 0 and is the default. CRM_AutoBackwardCompatible is appended at 4 and does not sit
/// next to CRM_Auto, so that the earlier numbers stay fixed.
/// </summary>
public enum SourceContentReuseModeEnum : int
{
  ///<summary>
  /// Use "auto" value. The highest possible quality would be chosen
  /// (i.e. CRM_ContentAndPictures for current version)
  ///</summary>
  CRM_Auto = 0,

  ///<summary>
  /// Doesn't reuse initial page content
  ///</summary>
  CRM_DoNotReuse = 1,

  ///<summary>
  /// Reuse the only page content without additional images
  ///</summary>
  CRM_ContentOnly = 2,

  ///<summary>
  /// Reuse both page content and additional images
  ///</summary>
  CRM_ContentAndPictures = 3,

  ///<summary>
  /// Use value is same result as in 6.3: dissects pictures but images inside
  /// them are not screened.
  ///</summary>
  CRM_AutoBackwardCompatible = 4,
}


/// <summary>
/// SQM_Fast is 0 and is the default.
/// </summary>
public enum SpeedQualityModeEnum : int
{
  // fast work
  SQM_Fast = 0,

  // accurate
  SQM_Accurate = 1,
}


/// <summary>
/// SLM_Auto is 0 and is the default line-straightening mode.
/// </summary>
public enum StraightenLinesModeEnum : int
{
  /// <summary>
  /// If a line is skewed by less than 20*Page Resolution (usually less than 8
  /// degrees), each small element of such line is shifted vertically so that
  /// the line becomes straightened. Otherwise the line is processed in the
  /// same way as slightly skewed lines.
  /// </summary>
  SLM_Auto = 0,

  /// <summary>
  /// Fast mode of line ending transformation allows to process lines skewed
  /// more than 25*Page Resolution. In this case small elements of the line
  /// cannot not be neighbors. Otherwise - they are neighbors
  /// </summary>
  SLM_Fast = 1,
}


/// <summary>
/// Bits 0 to 4 are on/off text styles. Bits 16 to 22 only mark which style parameters carry a
/// value, so bits 5 to 15 are unused. For example, bold plus an explicit font size is 1 | 65536 =
/// 65537. Keep new style toggles below bit 16 so they stay apart from the "specified" markers.
/// </summary>
[Flags]
public enum StyleParamsEnum : int
{
  /// <summary>
  /// Text style is bold
  /// </summary>
  SF_Bold = 1 << 0,

  /// <summary>
  /// Text style is italic
  /// </summary>
  SF_Italic = 1 << 1,

  /// <summary>
  /// Text is underlined
  /// </summary>
  SF_Underlined = 1 << 2,

  /// <summary>
  /// Text is struck out
  /// </summary>
  SF_Strikeout = 1 << 3,

  /// <summary>
  /// Text style is small capitals
  /// </summary>
  SF_SmallCaps = 1 << 4,

  /// <summary>
  /// Font size is specified
  /// </summary>
  SF_FontSize = 1 << 16,

  /// <summary>
  /// Font name is specified
  /// </summary>
  SF_FontName = 1 << 17,

  /// <summary>
  /// Funt horizontal scaling is specified
  /// </summary>
  SF_Scaling = 1 << 18,

  /// <summary>
  /// Character spacing is specified
  /// </summary>
  SF_Spacing = 1 << 19,

  /// <summary>
  /// Text color is specified
  /// </summary>
  SF_Color = 1 << 20,

  /// <summary>
  /// Background color is specified
  /// </summary>
  SF_BackgroundColor = 1 << 21,

  /// <summary>
  /// Base line rise is specified
  /// </summary>
  SF_BaseLineRise = 1 << 22,
}


/// <summary>
/// TEF_TXT is 0, so plain text export is the default.
/// </summary>
public enum TXTExportFormatEnum : int
{
  /// <summary>
  /// Text export to TXT format
  /// </summary>
  TEF_TXT = 0,

  /// <summary>
  /// Full layout analysis results mode (all CSV export types will be the same)
  /// </summary>
  
  TEF_CSVFullLayout = 1,

  /// <summary>
  /// Just tables mode
  /// </summary>
  TEF_CSVTablesOnly = 2,
}


/// <summary>
/// TLT_None is 0 and is the default leader type.
/// </summary>
public enum TabLeaderTypeEnum : int
{
  /// <summary>
  /// No tab stops exist
  /// </summary>
  TLT_None = 0,

  /// <summary>
  /// Dots are shown
  /// </summary>
  TLT_Dots = 1,

  /// <summary>
  /// Middle dots are shown
  /// </summary>
  TLT_MiddleDots = 2,

  /// <summary>
  /// Hyphens are shown
  /// </summary>
  TLT_Hyphens = 3,

  /// <summary>
  /// Underline is shown
  /// </summary>
  TLT_Underline = 4,
}


/// <summary>
/// TST_Absent (0) and TST_Unknown (1) are distinct values. A default field means "absent", not
/// "unknown".
/// </summary>
public enum TableSeparatorTypeEnum : int
{
  /// <summary>
  /// Absent separator type
  /// </summary>
  TST_Absent = 0,

  /// <summary>
  /// Unknown separator type
  /// </summary>
  TST_Unknown = 1,

  /// <summary>
  /// Invisible separator type
  /// </summary>
  TST_Invisible = 2,

  /// <summary>
  /// Explicit separator type
  /// </summary>
  TST_Explicit = 3,

  /// <summary>
  /// Multiple separator type
  /// </summary>
  TST_Multiple = 4,
}


/// <summary>
/// TBCM_Keep is 0, so original colors are kept by default.
/// </summary>
public enum TextAndBackgroundColorModeEnum : int
{
  /// <summary>
  /// Keep original text and background colors
  /// </summary>
  TBCM_Keep = 0,

  /// <summary>
  /// Replace original colors with black text on white background
  /// </summary>
  TBCM_DontKeep = 1,

  /// <summary>
  /// Replace light colored text with black and colored background with white
  /// </summary>
  TBCM_Auto = 2,
}


/// <summary>
/// TC_Unknown is 0, so a zero-initialised category holds the "does not exist" value.
/// </summary>
public enum TextCategoryEnum : int
{
  /// <summary>
  /// Such option doesn’t exist
  /// </summary>
  TC_Unknown = 0,

  /// <summary>
  /// Text areas are treated as natural text
  /// </summary>
  TC_NaturalText = 1,

  /// <summary>
  /// Text is of fixed, regular and usually narrow pitch, for example, it may
  /// be spreadsheet
  /// </summary>
  TC_TableCells = 2,

  /// <summary>
  /// Text is of fixed, regular and normal pitch, for example, it may be typed
  /// by a typewriter
  /// </summary>
  TC_FormFields = 3,

  /// <summary>
  /// Text is of fixed, regular and wide pitch, for example, it may be listing
  /// or program code
  /// </summary>
  TC_Listing = 4,
}


/// <summary>
/// TET_Simple is 0, so single-byte encoding is the default, not automatic detection.
/// </summary>
public enum TextEncodingTypeEnum : int
{
  /// <summary>
  /// Single byte character code page is used
  /// </summary>
  TET_Simple = 0,

  /// <summary>
  /// Multiple byte UTF8 code page
  /// </summary>
  TET_UTF8 = 1,

  /// <summary>
  /// Multiple byte UTF16 code page
  /// </summary>
  TET_UTF16 = 2,

  /// <summary>
  /// Encoding type is found automatically.
  /// </summary>
  TET_Auto = 3,
}


public enum TextLanguageLetterSetEnum : int
{
  /// <summary>
  /// These members have no explicit values, so the compiler numbers them 0 to 3 in the order they
  /// are written. Reordering them or inserting one in the middle changes the numbers the engine
  /// receives.
  /// </summary>
  TLLS_InterwordPunctuators,
  TLLS_ProhibitedLetters,
  TLLS_Prefixes,
  TLLS_Suffixes,
}


/// <summary>
/// TXTLRM_Auto is 0 and is the default retention mode.
/// </summary>
public enum TextLayoutRetentionModeEnum : int
{
  /// <summary>
  /// Auto mode: combines two options below. When page contains several columns, more logical structure is applied.
  /// To enable retention of initial structure in documents with large number of littered text, use "exact copy" mode
  /// </summary>
  TXTLRM_Auto = 0,

  /// <summary>
  /// Exact copy mode: text preserves all spaces and end-of-lines, but the number of empty lines varies and columns
  /// are recognized on the basis of algorithm
  /// </summary>
  TXTLRM_ExactCopy = 1,

  /// <summary>
  /// Logical structure mode: text is exported by lines, each line is exported as one string,
  /// columns are taken from the information obtained by algorithm, tables are exported without separators
  /// </summary>
  TXTLRM_LogicalStructure = 2,
}


/// <summary>
/// Each typeface is one bit from 1 to 1024, so several typefaces can be allowed at once, for
/// example TT_Normal | TT_Typewriter = 3. The value 0 matches no named typeface.
/// </summary>
[Flags]
public enum TextTypeEnum : int
{
  /// <summary>
  /// Normal type face
  /// </summary>
  TT_Normal = 1 << 0,

  /// <summary>
  /// Typewriter type face
  /// </summary>
  TT_Typewriter = 1 << 1,

  /// <summary>
  /// Matrix type face
  /// </summary>
  TT_Matrix = 1 << 2,

  /// <summary>
  /// Index type face
  /// </summary>
  TT_Index = 1 << 3,

  /// <summary>
  /// Handwritten type face
  /// </summary>
  TT_Handwritten = 1 << 4,

  /// <summary>
  /// OCR A type face
  /// </summary>
  TT_OCR_A = 1 << 5,

  /// <summary>
  /// OCR B type face
  /// </summary>
  TT_OCR_B = 1 << 6,

  /// <summary>
  /// MICR e13b type face
  /// </summary>
  TT_MICR_E13B = 1 << 7,

  /// <summary>
  /// MICR CMC-7 type face
  /// </summary>
  TT_MICR_CMC7 = 1 << 8,

  /// <summary>
  /// Gothic type face
  /// </summary>
  TT_Gothic = 1 << 9,

  /// <summary>
  /// No such option in Matca engine
  /// </summary>
  TT_Receipt = 1 << 10,
}


/// <summary>
/// TSPV_Yes is 0, so a field left at its default value reads as Yes. It does not read as Auto or
/// No.
/// </summary>
public enum ThreeStatePropertyValueEnum : int
{
  /// <summary>
  /// Property value is yes
  /// </summary>
  TSPV_Yes = 0,

  /// <summary>
  /// Property value is no
  /// </summary>
  TSPV_No = 1,

  /// <summary>
  /// Property value is auto
  /// </summary>
  TSPV_Auto = 2,
}


/// <summary>
/// TZT_UTC is 0 and is the default time zone type.
/// </summary>
public enum TimeZoneTypeEnum : int
{
  /// <summary>
  /// this is UTC
  /// </summary>
  TZT_UTC = 0,

  /// <summary>
  /// this is Local Time
  /// </summary>
  TZT_Local = 1,

  /// <summary>
  /// this is DayLight time
  /// </summary>
  TZT_Daylight = 2,

  /// <summary>
  /// data should be supplied as they are
  /// </summary>
  TZT_Source = 3,
}


/// <summary>
/// THM_Continue is 0, so by default conversion continues when a timeout occurs.
/// </summary>
public enum TimeoutHandlingModeEnum : int
{
  /// <summary>
  /// Continue
  /// </summary>
  THM_Continue = 0,

  /// <summary>
  /// Skip and continue
  /// </summary>
  THM_SkipAndContinue = 1,

  /// <summary>
  /// Cancel conversion
  /// </summary>
  THM_Cancel = 2,
}


public enum TrainingModeEnum : int
{
  /// <summary>
  /// TM_Precision is 0, so a field left at its default value selects precision.
  /// </summary>
  TM_Precision = 0,
  TM_Recall = 1,
  TM_Balanced = 2,
}


/// <summary>
/// These members are bits 1, 2, 4, 8 and 16 and may be combined. The value 0 sets no training
/// attribute.
/// </summary>
[Flags]
public enum UserPatternsTrainingFlags : int
{
  UPTF_UnusualScript = 1 << 0,
  UPTF_Bold = 1 << 1,
  UPTF_Italic = 1 << 2,
  UPTF_Subscript = 1 << 3,
  UPTF_Superscript = 1 << 4,
}


/// <summary>
/// The periods are numbered 0 to 8 in ascending length up to VRP_Infinite, followed by the two
/// absolute periods. VRP_Day is the default. Append new periods only at the end.
/// </summary>
public enum VolumeRefreshingPeriodEnum : int
{
  /// <summary>
  /// Daily
  /// </summary>
  VRP_Day = 0,

  /// <summary>
  /// Weekly
  /// </summary>
  VRP_Week = 1,

  /// <summary>
  /// Monthly
  /// </summary>
  VRP_Month = 2,

  /// <summary>
  /// Quarterly
  /// </summary>
  VRP_Quarter = 3,

  /// <summary>
  /// Half yearly
  /// </summary>
  VRP_HalfYear = 4,

  /// <summary>
  /// Yearly
  /// </summary>
  VRP_Year = 5,

  /// <summary>
  /// Infinite
  /// </summary>
  VRP_Infinite = 6,

  /// <summary>
  /// Absolute month
  /// </summary>
  VRP_AbsoluteMonth = 7,

  /// <summary>
  /// Absolute year
  /// </summary>
  VRP_AbsoluteYear = 8
}


/// <summary>
/// The numbers 0 to 16 are fixed and contiguous. WMT_MonolingualWord is the default. New models
/// must be appended after WMT_MRZString.
/// </summary>
public enum WordModelTypeEnum : int
{
  /// <summary>
  /// Monolingual summary dictionary word or word with standard prefixes and
  /// suffixes or unknown word in one language following letter and hyphenation
  /// language rules
  /// </summary>
  WMT_MonolingualWord = 0,

  /// <summary>
  /// Hyphenated word. It is close to regular expression grammar and may consist
  /// of finite number of regular custom regular expressions and pseudo word
  /// filters
  /// </summary>
  WMT_RegExpWord = 1,

  /// <summary>
  /// Composite of two or more words in different languages or monolingual words
  /// with explicit language separator delimiters
  /// </summary>
  WMT_BilingualComposite = 2,

  /// <summary>
  /// Acronym is allowed to contain alphanumeric characters and hyphens.
  /// </summary>
  WMT_Acronym = 3,

  /// <summary>
  /// Digits string possibly separated by composition delimiters like nbsp or
  /// regular space or non-alphanumeric characters
  /// </summary>
  WMT_Number = 4,

  /// <summary>
  /// Any monolingual word or sequence of regular words that is followed by
  /// separated number
  /// </summary>
  WMT_NumberWithQualifier = 5,

  /// <summary>
  /// Composite of any type which contains text word and digital part
  /// </summary>
  WMT_WordNumberComposite = 6,

  /// <summary>
  /// Composite of words and numbers located in any type and in diverse
  /// languages
  /// </summary>
  WMT_BilingualWordNumberComposite = 7,

  /// <summary>
  /// Roman number is character sequence created according to predefined rules
  /// </summary>
  WMT_RomanNumber = 8,

  /// <summary>
  /// Pseudoword defines the case when non-alphanumeric characters are combined
  /// with word that belongs to some languages. They are divided by specific
  /// character called pseudo wordmarker
  /// </summary>
  WMT_MonolingualWordWithExtras = 9,

  /// <summary>
  /// The model represents linear combination of non-alphanumeric characters
  /// with a set of alphabetic symbols
  /// </summary>
  WMT_MixedFormDictionaryWord = 10,

  /// <summary>
  /// Phone number is allowed to contain alphanumeric characters and certain
  /// non-alphanumeric symbols
  /// </summary>
  WMT_PhoneNumber = 11,

  /// <summary>
  /// One non alphanumeric symbol or sequence of similar or dissimilar
  /// punctuation marks
  /// </summary>
  WMT_Punctuation = 12,

  /// <summary>
  /// PC file name contains only alphanumeric characters, Windows valid non
  /// alphanumeric symbols, period and backslash characters
  /// </summary>
  WMT_FileName = 13,

  /// <summary>
  /// Set of symbols following special rules and delimiters allowable in e-mail
  /// and Internet address. Only alphanumeric characters and a selected set of
  /// non-alphanumerical symbols are allowed
  /// </summary>
  WMT_UrlOrEmail = 14,

  /// <summary>
  /// This entity is reserved for words without special matching grammar
  /// </summary>
  WMT_NoSuitableModel = 15,

  /// <summary>
  /// One text line part of Machine Readable Zone
  /// </summary>
  WMT_MRZString = 16,
}


/// <summary>
/// Specifies condition for printing the date on document.
/// </summary>
public enum WriteDateEnum : int
{
  /// <summary>
  /// The values are implicit, running from WD_No = 0 to WD_DocumentContentInfoOrCurrent = 3, so the
  /// declared order is what the engine sees. WD_No is also the default value.
  /// </summary>
  WD_No,
  WD_Current,
  WD_DocumentContentInfo,
  WD_DocumentContentInfoOrCurrent,
}


/// <summary>
/// The values are implicit: BIFF8 = 0, BIFF5 = 1, DoubleStream = 2. XLFF_BIFF8 is therefore the
/// default, and the members must not be reordered.
/// </summary>
public enum XLFileFormatEnum : int
{
  /// <summary>
  /// hi-color format for XLS97-2003 or newer formats
  /// </summary>
  XLFF_BIFF8,

  /// <summary>
  /// black-and-white support only, legacy XLS97 and XLS95 support
  /// </summary>
  XLFF_BIFF5,

  /// <summary>
  /// Double-stream, hi-end XLSX+TXTW format. Distinctly retetain exactness.
  /// </summary>
  XLFF_DoubleStream,
}


/// <summary>
/// XLLRM_Default is 0, so an unset field selects the default behavior.
/// </summary>
public enum XLSXLayoutRetentionModeEnum : int
{
  /// <summary>
  /// The initial behavior of version 12.
  /// </summary>
  XLLRM_Default = 0,

  /// <summary>
  /// Realy exact doc copy.
  /// </summary>
  XLLRM_ExactDocument = 1,

  /// <summary>
  /// Editable for copier.
  /// </summary>
  XLLRM_ExactLines = 2
}


/// <summary>
/// Specifies the value of 'pageSz' attribute of 'pageSetup' XLSX tag. 
/// This tag is written into document only if it had no such entry before
/// and if the vertical space of the page was filled enough
/// </summary>
public enum XLSXPaperSizeEnum : int
{
  /// <summary>
  /// Values 0 and 1 are control values, not page sizes, so the real sizes start at 2. These numbers
  /// follow their own sequence and are independent of ScanPaperSizeEnum. XLPS_A4 is 8 here but
  /// SPS_A4 is 15, so a value from one enum must not be cast directly into the other.
  /// </summary>
  XLPS_NotSpecified = 0,
  XLPS_Autodetect = 1, //custom calculated paper size by occupied space is to be written into the file
  XLPS_Letter = 2,
  XLPS_Legal = 3,
  XLPS_Statement = 4,
  XLPS_Executive = 5,
  XLPS_A2 = 6,
  XLPS_A3 = 7,
  XLPS_A4 = 8,
  XLPS_A5 = 9,
  XLPS_B4 = 10,
  XLPS_B5 = 11,
  XLPS_Folio = 12,
  XLPS_11x17 = 13,
  XLPS_Envelope10 = 14,
  XLPS_EnvelopeDL = 15,
  XLPS_EnvelopeC5 = 16,
  XLPS_EnvelopeB5 = 17,
  XLPS_EnvelopeMonarch = 18,
  XLPS_JapanesePostcard = 19,
  XLPS_Quarto = 20,
  XLPS_10x14 = 21,
  XLPS_C = 22,
  XLPS_D = 23,
  XLPS_E = 24,
  XLPS_9x11 = 25,
  XLPS_10x11 = 26,
  XLPS_LetterExtra = 27,
  XLPS_LegalExtra = 28,
  XLPS_TabloidExtra = 29,
  XLPS_A4Extra = 30,
  XLPS_SuperA = 31,
  XLPS_SuperB = 32,
  XLPS_A4Plus = 33,
  XLPS_A3Extra = 34,
  XLPS_A5Extra = 35,
  XLPS_ISO_B5 = 36
}


/// <summary>
/// Use 'XCA_' members
/// </summary>
public enum XMLCharAttributesEnum : int
{
  /// <summary>
  /// The values are implicit, from XCA_None = 0 to XCA_Extended = 3. XCA_None is the default value,
  /// and the declared order fixes the numbers.
  /// </summary>
  XCA_None,
  XCA_Ascii,
  XCA_Basic,
  XCA_Extended
}


/// <summary>
/// Supported Modes: 'XEM_' members
/// </summary>
public enum XPSExportModeEnum : int
{
  /// <summary>
  /// Explicit values: XEM_ImageOnly is 0 and is the default.
  /// </summary>
  XEM_ImageOnly = 0,
  XEM_ImageOnText = 1,
}

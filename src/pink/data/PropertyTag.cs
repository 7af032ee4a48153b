/*
 * Maps numeric image-metadata tag ids to short text names and keeps two parallel copies of that
 * mapping. The public static fields pair each X_ID number with an X_Description string, so callers
 * can read either directly through the type name. Description takes any int and scans the private
 * tagArray of id/name pairs. It returns the first matching name, or a fixed fallback string when
 * nothing matches. Every member is static and set by field initializers before first use, so no
 * call order is required and no state changes between calls.
 */
using System;

namespace pink.data
{
	/// <summary>
	/// Holds no per-instance tag data. The ids, names and lookup table are all static, so the class
	/// is used through its type name, for example PropertyTag.Description(256) or
	/// PropertyTag.ImageWidth_ID, never through an object.
	/// </summary>
	public class PropertyTag
	{
		/// <summary>
		/// Private, so code outside this class cannot construct a PropertyTag. The only object ever
		/// created is the one assigned to _instance during static initialization.
		/// </summary>
		private PropertyTag()
		{
		}
		
		/// <summary>
		/// Private, so only members of this class can reach the shared object. Outside callers work
		/// entirely through the static fields and Description.
		/// </summary>
		private static PropertyTag Instance
		{
			get
			{
				// _instance is static readonly and set by its initializer. Once the type is
				// initialized, this getter returns the same reference on every call.
				return _instance;
			}
		}
		
		/// <summary>
		/// Each X_ID field holds the numeric tag for the name X. It has a matching X_Description
		/// string further down and a matching literal entry in tagArray. The fields are public
		/// static but neither const nor readonly, so any code can reassign them at run time, and
		/// Description will not notice. For example, setting Artist_ID to 999 still leaves
		/// Description(315) returning the "Artist" entry. Because they are not const, they also
		/// cannot serve as case labels in a switch statement; compare against them with if/else or
		/// a dictionary instead.
		/// </summary>
		public static int Artist_ID = 315;
		public static int BitsPerSample_ID = 258;
		public static int CellHeight_ID = 265;
		public static int CellWidth_ID = 264;
		/// <summary>
		/// Fields are ordered alphabetically by name, not by number, so adjacent lines can differ
		/// widely. Here 20625 follows 265, and the LuminanceTable_ID partner of this value (20624)
		/// appears much further down. When adding a tag, place it by name to keep the three
		/// parallel lists easy to compare by eye.
		/// </summary>
		public static int ChrominanceTable_ID = 20625;
		public static int ColorMap_ID = 320;
		public static int ColorTransferFunction_ID = 20506;
		public static int Compression_ID = 259;
		public static int Copyright_ID = 33432;
		public static int DateTime_ID = 306;
		public static int DocumentName_ID = 269;
		public static int DotRange_ID = 336;
		public static int EquipMake_ID = 271;
		public static int EquipModel_ID = 272;
		public static int ExifAperture_ID = 37378;
		public static int ExifBrightness_ID = 37379;
		public static int ExifCfaPattern_ID = 41730;
		public static int ExifColorSpace_ID = 40961;
		public static int ExifCompBPP_ID = 37122;
		public static int ExifCompConfig_ID = 37121;
		public static int ExifDTDigitized_ID = 36868;
		public static int ExifDTDigSS_ID = 37522;
		public static int ExifDTOrig_ID = 36867;
		public static int ExifDTOrigSS_ID = 37521;
		public static int ExifDTSubsec_ID = 37520;
		public static int ExifExposureBias_ID = 37380;
		public static int ExifExposureIndex_ID = 41493;
		public static int ExifExposureProg_ID = 34850;
		public static int ExifExposureTime_ID = 33434;
		public static int ExifFileSource_ID = 41728;
		public static int ExifFlash_ID = 37385;
		public static int ExifFlashEnergy_ID = 41483;
		public static int ExifFNumber_ID = 33437;
		public static int ExifFocalLength_ID = 37386;
		public static int ExifFocalResUnit_ID = 41488;
		public static int ExifFocalXRes_ID = 41486;
		public static int ExifFocalYRes_ID = 41487;
		public static int ExifFPXVer_ID = 40960;
		/// <summary>
		/// ExifIFD_ID and GpsIFD_ID (34853, further down) name the Exif tags that locate the Exif
		/// and GPS sub-directories. Description gives them no special handling: it only returns
		/// their names, and reading whatever they point to is left to the caller.
		/// </summary>
		public static int ExifIFD_ID = 34665;
		public static int ExifInterop_ID = 40965;
		public static int ExifISOSpeed_ID = 34855;
		public static int ExifLightSource_ID = 37384;
		public static int ExifMakerNote_ID = 37500;
		public static int ExifMaxAperture_ID = 37381;
		public static int ExifMeteringMode_ID = 37383;
		public static int ExifOECF_ID = 34856;
		public static int ExifPixXDim_ID = 40962;
		public static int ExifPixYDim_ID = 40963;
		public static int ExifRelatedWav_ID = 40964;
		public static int ExifSceneType_ID = 41729;
		public static int ExifSensingMethod_ID = 41495;
		public static int ExifShutterSpeed_ID = 37377;
		public static int ExifSpatialFR_ID = 41484;
		public static int ExifSpectralSense_ID = 34852;
		public static int ExifSubjectDist_ID = 37382;
		public static int ExifSubjectLoc_ID = 41492;
		public static int ExifUserComment_ID = 37510;
		public static int ExifVer_ID = 36864;
		public static int ExtraSamples_ID = 338;
		public static int FillOrder_ID = 266;
		/// <summary>
		/// FrameDelay_ID, LoopCount_ID, GlobalPalette_ID, IndexBackground_ID and
		/// IndexTransparent_ID use 20736–20740, and the palette and pixel-unit tags use
		/// 20752–20755. Together with the print, resolution, halftone and thumbnail tags, they fill
		/// a band of ids between 20481 and 20755 that lies apart from both the low TIFF-style ids
		/// and the Exif ids.
		/// </summary>
		public static int FrameDelay_ID = 20736;
		public static int FreeByteCounts_ID = 289;
		public static int FreeOffset_ID = 288;
		public static int Gamma_ID = 769;
		public static int GlobalPalette_ID = 20738;
		/// <summary>
		/// The Gps* ids are exactly the small values 0 through 26, and no other id in this class is
		/// below 254 (NewSubfileType_ID). So Description(n) for n in 0..26 can only match a Gps
		/// entry, for example Description(2) yields "GpsLatitude" and Description(26) yields
		/// "GpsDestDist". An id from another directory that reuses those small numbers would be
		/// reported under a Gps name.
		/// </summary>
		public static int GpsAltitude_ID = 6;
		public static int GpsAltitudeRef_ID = 5;
		public static int GpsDestBear_ID = 24;
		public static int GpsDestBearRef_ID = 23;
		public static int GpsDestDist_ID = 26;
		public static int GpsDestDistRef_ID = 25;
		public static int GpsDestLat_ID = 20;
		public static int GpsDestLatRef_ID = 19;
		public static int GpsDestLong_ID = 22;
		public static int GpsDestLongRef_ID = 21;
		public static int GpsGpsDop_ID = 11;
		public static int GpsGpsMeasureMode_ID = 10;
		public static int GpsGpsSatellites_ID = 8;
		public static int GpsGpsStatus_ID = 9;
		public static int GpsGpsTime_ID = 7;
		public static int GpsIFD_ID = 34853;
		public static int GpsImgDir_ID = 17;
		public static int GpsImgDirRef_ID = 16;
		public static int GpsLatitude_ID = 2;
		public static int GpsLatitudeRef_ID = 1;
		public static int GpsLongitude_ID = 4;
		public static int GpsLongitudeRef_ID = 3;
		public static int GpsMapDatum_ID = 18;
		public static int GpsSpeed_ID = 13;
		public static int GpsSpeedRef_ID = 12;
		public static int GpsTrack_ID = 15;
		public static int GpsTrackRef_ID = 14;
		/// <summary>
		/// Zero is a real id here, so a caller cannot use 0 as a "no tag" marker. Description(0)
		/// finds the "GpsVer" entry rather than falling through to the fallback return.
		/// </summary>
		public static int GpsVer_ID = 0;
		public static int GrayResponseCurve_ID = 291;
		public static int GrayResponseUnit_ID = 290;
		public static int GridSize_ID = 20497;
		public static int HalftoneDegree_ID = 20492;
		public static int HalftoneHints_ID = 321;
		public static int HalftoneLPI_ID = 20490;
		public static int HalftoneLPIUnit_ID = 20491;
		public static int HalftoneMisc_ID = 20494;
		public static int HalftoneScreen_ID = 20495;
		public static int HalftoneShape_ID = 20493;
		public static int HostComputer_ID = 316;
		public static int ICCProfile_ID = 34675;
		public static int ICCProfileDescriptor_ID = 770;
		public static int ImageDescription_ID = 270;
		public static int ImageHeight_ID = 257;
		public static int ImageTitle_ID = 800;
		public static int ImageWidth_ID = 256;
		public static int IndexBackground_ID = 20739;
		public static int IndexTransparent_ID = 20740;
		public static int InkNames_ID = 333;
		public static int InkSet_ID = 332;
		/// <summary>
		/// The JPEG* ids sit at 512–521, with one exception: JPEGQuality_ID is 20496 and belongs to
		/// the 20481–20755 band. As with the Exif prefix, grouping by name does not imply grouping
		/// by number.
		/// </summary>
		public static int JPEGACTables_ID = 521;
		public static int JPEGDCTables_ID = 520;
		public static int JPEGInterFormat_ID = 513;
		public static int JPEGInterLength_ID = 514;
		public static int JPEGLosslessPredictors_ID = 517;
		public static int JPEGPointTransforms_ID = 518;
		public static int JPEGProc_ID = 512;
		public static int JPEGQTables_ID = 519;
		public static int JPEGQuality_ID = 20496;
		public static int JPEGRestartInterval_ID = 515;
		public static int LoopCount_ID = 20737;
		public static int LuminanceTable_ID = 20624;
		public static int MaxSampleValue_ID = 281;
		public static int MinSampleValue_ID = 280;
		public static int NewSubfileType_ID = 254;
		public static int NumberOfInks_ID = 334;
		public static int Orientation_ID = 274;
		public static int PageName_ID = 285;
		public static int PageNumber_ID = 297;
		public static int PaletteHistogram_ID = 20755;
		public static int PhotometricInterp_ID = 262;
		public static int PixelPerUnitX_ID = 20753;
		public static int PixelPerUnitY_ID = 20754;
		public static int PixelUnit_ID = 20752;
		public static int PlanarConfig_ID = 284;
		public static int Predictor_ID = 317;
		public static int PrimaryChromaticities_ID = 319;
		public static int PrintFlags_ID = 20485;
		public static int PrintFlagsBleedWidth_ID = 20488;
		public static int PrintFlagsBleedWidthScale_ID = 20489;
		public static int PrintFlagsCrop_ID = 20487;
		public static int PrintFlagsVersion_ID = 20486;
		public static int REFBlackWhite_ID = 532;
		public static int ResolutionUnit_ID = 296;
		/// <summary>
		/// The resolution-unit ids interleave X and Y: XUnit is 20481, YUnit 20482, XLengthUnit
		/// 20483 and YLengthUnit 20484. The alphabetical order of the lines therefore does not
		/// follow the numbers, and copying values by line position would swap them.
		/// </summary>
		public static int ResolutionXLengthUnit_ID = 20483;
		public static int ResolutionXUnit_ID = 20481;
		public static int ResolutionYLengthUnit_ID = 20484;
		public static int ResolutionYUnit_ID = 20482;
		public static int RowsPerStrip_ID = 278;
		public static int SampleFormat_ID = 339;
		public static int SamplesPerPixel_ID = 277;
		public static int SMaxSampleValue_ID = 341;
		public static int SMinSampleValue_ID = 340;
		public static int SoftwareUsed_ID = 305;
		public static int SRGBRenderingIntent_ID = 771;
		public static int StripBytesCount_ID = 279;
		public static int StripOffsets_ID = 273;
		public static int SubfileType_ID = 255;
		public static int T4Option_ID = 292;
		public static int T6Option_ID = 293;
		public static int TargetPrinter_ID = 337;
		public static int ThreshHolding_ID = 263;
		/// <summary>
		/// Thumbnail* ids occupy 20498–20539; inside that span only 20506
		/// (ColorTransferFunction_ID) belongs to a non-thumbnail name. Thumbnail tags mirror
		/// main-image names but use separate numbers. For example, ImageWidth_ID is 256 while
		/// ThumbnailImageWidth_ID is 20512, so Description returns different names for the two.
		/// </summary>
		public static int ThumbnailArtist_ID = 20532;
		public static int ThumbnailBitsPerSample_ID = 20514;
		public static int ThumbnailColorDepth_ID = 20501;
		public static int ThumbnailCompressedSize_ID = 20505;
		public static int ThumbnailCompression_ID = 20515;
		public static int ThumbnailCopyRight_ID = 20539;
		public static int ThumbnailData_ID = 20507;
		public static int ThumbnailDateTime_ID = 20531;
		public static int ThumbnailEquipMake_ID = 20518;
		public static int ThumbnailEquipModel_ID = 20519;
		public static int ThumbnailFormat_ID = 20498;
		public static int ThumbnailHeight_ID = 20500;
		public static int ThumbnailImageDescription_ID = 20517;
		public static int ThumbnailImageHeight_ID = 20513;
		public static int ThumbnailImageWidth_ID = 20512;
		public static int ThumbnailOrientation_ID = 20521;
		public static int ThumbnailPhotometricInterp_ID = 20516;
		public static int ThumbnailPlanarConfig_ID = 20527;
		public static int ThumbnailPlanes_ID = 20502;
		public static int ThumbnailPrimaryChromaticities_ID = 20534;
		public static int ThumbnailRawBytes_ID = 20503;
		public static int ThumbnailRefBlackWhite_ID = 20538;
		public static int ThumbnailResolutionUnit_ID = 20528;
		public static int ThumbnailResolutionX_ID = 20525;
		public static int ThumbnailResolutionY_ID = 20526;
		public static int ThumbnailRowsPerStrip_ID = 20523;
		public static int ThumbnailSamplesPerPixel_ID = 20522;
		public static int ThumbnailSize_ID = 20504;
		public static int ThumbnailSoftwareUsed_ID = 20530;
		public static int ThumbnailStripBytesCount_ID = 20524;
		public static int ThumbnailStripOffsets_ID = 20520;
		public static int ThumbnailTransferFunction_ID = 20529;
		public static int ThumbnailWhitePoint_ID = 20533;
		public static int ThumbnailWidth_ID = 20499;
		public static int ThumbnailYCbCrCoefficients_ID = 20535;
		public static int ThumbnailYCbCrPositioning_ID = 20537;
		public static int ThumbnailYCbCrSubsampling_ID = 20536;
		public static int TileByteCounts_ID = 325;
		public static int TileLength_ID = 323;
		public static int TileOffset_ID = 324;
		public static int TileWidth_ID = 322;
		public static int TransferFunction_ID = 301;
		public static int TransferRange_ID = 342;
		public static int WhitePoint_ID = 318;
		public static int XPosition_ID = 286;
		public static int XResolution_ID = 282;
		public static int YCbCrCoefficients_ID = 529;
		public static int YCbCrPositioning_ID = 531;
		public static int YCbCrSubsampling_ID = 530;
		public static int YPosition_ID = 287;
		public static int YResolution_ID = 283;
		/// <summary>
		/// Each X_Description string equals its field name without the _Description suffix and
		/// equals the literal tagArray stores beside the same id. As declared,
		/// Description(Artist_ID) returns a string equal to Artist_Description, because both come
		/// from the literal "Artist". Like the ids, these fields are mutable. Assigning a new
		/// string changes what callers read here but not what Description returns. String equality
		/// is ordinal and case-sensitive, so spellings such as "ThumbnailCopyRight" must match
		/// exactly when compared.
		/// </summary>
		public static string Artist_Description = "Artist";
		public static string BitsPerSample_Description = "BitsPerSample";
		public static string CellHeight_Description = "CellHeight";
		public static string CellWidth_Description = "CellWidth";
		public static string ChrominanceTable_Description = "ChrominanceTable";
		public static string ColorMap_Description = "ColorMap";
		public static string ColorTransferFunction_Description = "ColorTransferFunction";
		public static string Compression_Description = "Compression";
		public static string Copyright_Description = "Copyright";
		public static string DateTime_Description = "DateTime";
		public static string DocumentName_Description = "DocumentName";
		public static string DotRange_Description = "DotRange";
		public static string EquipMake_Description = "EquipMake";
		public static string EquipModel_Description = "EquipModel";
		public static string ExifAperture_Description = "ExifAperture";
		public static string ExifBrightness_Description = "ExifBrightness";
		public static string ExifCfaPattern_Description = "ExifCfaPattern";
		public static string ExifColorSpace_Description = "ExifColorSpace";
		public static string ExifCompBPP_Description = "ExifCompBPP";
		public static string ExifCompConfig_Description = "ExifCompConfig";
		public static string ExifDTDigitized_Description = "ExifDTDigitized";
		public static string ExifDTDigSS_Description = "ExifDTDigSS";
		public static string ExifDTOrig_Description = "ExifDTOrig";
		public static string ExifDTOrigSS_Description = "ExifDTOrigSS";
		public static string ExifDTSubsec_Description = "ExifDTSubsec";
		public static string ExifExposureBias_Description = "ExifExposureBias";
		public static string ExifExposureIndex_Description = "ExifExposureIndex";
		public static string ExifExposureProg_Description = "ExifExposureProg";
		public static string ExifExposureTime_Description = "ExifExposureTime";
		public static string ExifFileSource_Description = "ExifFileSource";
		public static string ExifFlash_Description = "ExifFlash";
		public static string ExifFlashEnergy_Description = "ExifFlashEnergy";
		public static string ExifFNumber_Description = "ExifFNumber";
		public static string ExifFocalLength_Description = "ExifFocalLength";
		public static string ExifFocalResUnit_Description = "ExifFocalResUnit";
		public static string ExifFocalXRes_Description = "ExifFocalXRes";
		public static string ExifFocalYRes_Description = "ExifFocalYRes";
		public static string ExifFPXVer_Description = "ExifFPXVer";
		public static string ExifIFD_Description = "ExifIFD";
		public static string ExifInterop_Description = "ExifInterop";
		public static string ExifISOSpeed_Description = "ExifISOSpeed";
		public static string ExifLightSource_Description = "ExifLightSource";
		public static string ExifMakerNote_Description = "ExifMakerNote";
		public static string ExifMaxAperture_Description = "ExifMaxAperture";
		public static string ExifMeteringMode_Description = "ExifMeteringMode";
		public static string ExifOECF_Description = "ExifOECF";
		public static string ExifPixXDim_Description = "ExifPixXDim";
		public static string ExifPixYDim_Description = "ExifPixYDim";
		public static string ExifRelatedWav_Description = "ExifRelatedWav";
		public static string ExifSceneType_Description = "ExifSceneType";
		public static string ExifSensingMethod_Description = "ExifSensingMethod";
		public static string ExifShutterSpeed_Description = "ExifShutterSpeed";
		public static string ExifSpatialFR_Description = "ExifSpatialFR";
		public static string ExifSpectralSense_Description = "ExifSpectralSense";
		public static string ExifSubjectDist_Description = "ExifSubjectDist";
		public static string ExifSubjectLoc_Description = "ExifSubjectLoc";
		public static string ExifUserComment_Description = "ExifUserComment";
		public static string ExifVer_Description = "ExifVer";
		public static string ExtraSamples_Description = "ExtraSamples";
		public static string FillOrder_Description = "FillOrder";
		public static string FrameDelay_Description = "FrameDelay";
		public static string FreeByteCounts_Description = "FreeByteCounts";
		public static string FreeOffset_Description = "FreeOffset";
		public static string Gamma_Description = "Gamma";
		public static string GlobalPalette_Description = "GlobalPalette";
		public static string GpsAltitude_Description = "GpsAltitude";
		public static string GpsAltitudeRef_Description = "GpsAltitudeRef";
		public static string GpsDestBear_Description = "GpsDestBear";
		public static string GpsDestBearRef_Description = "GpsDestBearRef";
		public static string GpsDestDist_Description = "GpsDestDist";
		public static string GpsDestDistRef_Description = "GpsDestDistRef";
		public static string GpsDestLat_Description = "GpsDestLat";
		public static string GpsDestLatRef_Description = "GpsDestLatRef";
		public static string GpsDestLong_Description = "GpsDestLong";
		public static string GpsDestLongRef_Description = "GpsDestLongRef";
		public static string GpsGpsDop_Description = "GpsGpsDop";
		public static string GpsGpsMeasureMode_Description = "GpsGpsMeasureMode";
		public static string GpsGpsSatellites_Description = "GpsGpsSatellites";
		public static string GpsGpsStatus_Description = "GpsGpsStatus";
		public static string GpsGpsTime_Description = "GpsGpsTime";
		public static string GpsIFD_Description = "GpsIFD";
		public static string GpsImgDir_Description = "GpsImgDir";
		public static string GpsImgDirRef_Description = "GpsImgDirRef";
		public static string GpsLatitude_Description = "GpsLatitude";
		public static string GpsLatitudeRef_Description = "GpsLatitudeRef";
		public static string GpsLongitude_Description = "GpsLongitude";
		public static string GpsLongitudeRef_Description = "GpsLongitudeRef";
		public static string GpsMapDatum_Description = "GpsMapDatum";
		public static string GpsSpeed_Description = "GpsSpeed";
		public static string GpsSpeedRef_Description = "GpsSpeedRef";
		public static string GpsTrack_Description = "GpsTrack";
		public static string GpsTrackRef_Description = "GpsTrackRef";
		public static string GpsVer_Description = "GpsVer";
		public static string GrayResponseCurve_Description = "GrayResponseCurve";
		public static string GrayResponseUnit_Description = "GrayResponseUnit";
		public static string GridSize_Description = "GridSize";
		public static string HalftoneDegree_Description = "HalftoneDegree";
		public static string HalftoneHints_Description = "HalftoneHints";
		public static string HalftoneLPI_Description = "HalftoneLPI";
		public static string HalftoneLPIUnit_Description = "HalftoneLPIUnit";
		public static string HalftoneMisc_Description = "HalftoneMisc";
		public static string HalftoneScreen_Description = "HalftoneScreen";
		public static string HalftoneShape_Description = "HalftoneShape";
		public static string HostComputer_Description = "HostComputer";
		public static string ICCProfile_Description = "ICCProfile";
		public static string ICCProfileDescriptor_Description = "ICCProfileDescriptor";
		public static string ImageDescription_Description = "ImageDescription";
		public static string ImageHeight_Description = "ImageHeight";
		public static string ImageTitle_Description = "ImageTitle";
		public static string ImageWidth_Description = "ImageWidth";
		public static string IndexBackground_Description = "IndexBackground";
		public static string IndexTransparent_Description = "IndexTransparent";
		public static string InkNames_Description = "InkNames";
		public static string InkSet_Description = "InkSet";
		public static string JPEGACTables_Description = "JPEGACTables";
		public static string JPEGDCTables_Description = "JPEGDCTables";
		public static string JPEGInterFormat_Description = "JPEGInterFormat";
		public static string JPEGInterLength_Description = "JPEGInterLength";
		public static string JPEGLosslessPredictors_Description = "JPEGLosslessPredictors";
		public static string JPEGPointTransforms_Description = "JPEGPointTransforms";
		public static string JPEGProc_Description = "JPEGProc";
		public static string JPEGQTables_Description = "JPEGQTables";
		public static string JPEGQuality_Description = "JPEGQuality";
		public static string JPEGRestartInterval_Description = "JPEGRestartInterval";
		public static string LoopCount_Description = "LoopCount";
		public static string LuminanceTable_Description = "LuminanceTable";
		public static string MaxSampleValue_Description = "MaxSampleValue";
		public static string MinSampleValue_Description = "MinSampleValue";
		public static string NewSubfileType_Description = "NewSubfileType";
		public static string NumberOfInks_Description = "NumberOfInks";
		public static string Orientation_Description = "Orientation";
		public static string PageName_Description = "PageName";
		public static string PageNumber_Description = "PageNumber";
		public static string PaletteHistogram_Description = "PaletteHistogram";
		public static string PhotometricInterp_Description = "PhotometricInterp";
		public static string PixelPerUnitX_Description = "PixelPerUnitX";
		public static string PixelPerUnitY_Description = "PixelPerUnitY";
		public static string PixelUnit_Description = "PixelUnit";
		public static string PlanarConfig_Description = "PlanarConfig";
		public static string Predictor_Description = "Predictor";
		public static string PrimaryChromaticities_Description = "PrimaryChromaticities";
		public static string PrintFlags_Description = "PrintFlags";
		public static string PrintFlagsBleedWidth_Description = "PrintFlagsBleedWidth";
		public static string PrintFlagsBleedWidthScale_Description = "PrintFlagsBleedWidthScale";
		public static string PrintFlagsCrop_Description = "PrintFlagsCrop";
		public static string PrintFlagsVersion_Description = "PrintFlagsVersion";
		public static string REFBlackWhite_Description = "REFBlackWhite";
		public static string ResolutionUnit_Description = "ResolutionUnit";
		public static string ResolutionXLengthUnit_Description = "ResolutionXLengthUnit";
		public static string ResolutionXUnit_Description = "ResolutionXUnit";
		public static string ResolutionYLengthUnit_Description = "ResolutionYLengthUnit";
		public static string ResolutionYUnit_Description = "ResolutionYUnit";
		public static string RowsPerStrip_Description = "RowsPerStrip";
		public static string SampleFormat_Description = "SampleFormat";
		public static string SamplesPerPixel_Description = "SamplesPerPixel";
		public static string SMaxSampleValue_Description = "SMaxSampleValue";
		public static string SMinSampleValue_Description = "SMinSampleValue";
		public static string SoftwareUsed_Description = "SoftwareUsed";
		public static string SRGBRenderingIntent_Description = "SRGBRenderingIntent";
		public static string StripBytesCount_Description = "StripBytesCount";
		public static string StripOffsets_Description = "StripOffsets";
		public static string SubfileType_Description = "SubfileType";
		public static string T4Option_Description = "T4Option";
		public static string T6Option_Description = "T6Option";
		public static string TargetPrinter_Description = "TargetPrinter";
		public static string ThreshHolding_Description = "ThreshHolding";
		public static string ThumbnailArtist_Description = "ThumbnailArtist";
		public static string ThumbnailBitsPerSample_Description = "ThumbnailBitsPerSample";
		public static string ThumbnailColorDepth_Description = "ThumbnailColorDepth";
		public static string ThumbnailCompressedSize_Description = "ThumbnailCompressedSize";
		public static string ThumbnailCompression_Description = "ThumbnailCompression";
		public static string ThumbnailCopyRight_Description = "ThumbnailCopyRight";
		public static string ThumbnailData_Description = "ThumbnailData";
		public static string ThumbnailDateTime_Description = "ThumbnailDateTime";
		public static string ThumbnailEquipMake_Description = "ThumbnailEquipMake";
		public static string ThumbnailEquipModel_Description = "ThumbnailEquipModel";
		public static string ThumbnailFormat_Description = "ThumbnailFormat";
		public static string ThumbnailHeight_Description = "ThumbnailHeight";
		public static string ThumbnailImageDescription_Description = "ThumbnailImageDescription";
		public static string ThumbnailImageHeight_Description = "ThumbnailImageHeight";
		public static string ThumbnailImageWidth_Description = "ThumbnailImageWidth";
		public static string ThumbnailOrientation_Description = "ThumbnailOrientation";
		public static string ThumbnailPhotometricInterp_Description = "ThumbnailPhotometricInterp";
		public static string ThumbnailPlanarConfig_Description = "ThumbnailPlanarConfig";
		public static string ThumbnailPlanes_Description = "ThumbnailPlanes";
		public static string ThumbnailPrimaryChromaticities_Description = "ThumbnailPrimaryChromaticities";
		public static string ThumbnailRawBytes_Description = "ThumbnailRawBytes";
		public static string ThumbnailRefBlackWhite_Description = "ThumbnailRefBlackWhite";
		public static string ThumbnailResolutionUnit_Description = "ThumbnailResolutionUnit";
		public static string ThumbnailResolutionX_Description = "ThumbnailResolutionX";
		public static string ThumbnailResolutionY_Description = "ThumbnailResolutionY";
		public static string ThumbnailRowsPerStrip_Description = "ThumbnailRowsPerStrip";
		public static string ThumbnailSamplesPerPixel_Description = "ThumbnailSamplesPerPixel";
		public static string ThumbnailSize_Description = "ThumbnailSize";
		public static string ThumbnailSoftwareUsed_Description = "ThumbnailSoftwareUsed";
		public static string ThumbnailStripBytesCount_Description = "ThumbnailStripBytesCount";
		public static string ThumbnailStripOffsets_Description = "ThumbnailStripOffsets";
		public static string ThumbnailTransferFunction_Description = "ThumbnailTransferFunction";
		public static string ThumbnailWhitePoint_Description = "ThumbnailWhitePoint";
		public static string ThumbnailWidth_Description = "ThumbnailWidth";
		public static string ThumbnailYCbCrCoefficients_Description = "ThumbnailYCbCrCoefficients";
		public static string ThumbnailYCbCrPositioning_Description = "ThumbnailYCbCrPositioning";
		public static string ThumbnailYCbCrSubsampling_Description = "ThumbnailYCbCrSubsampling";
		public static string TileByteCounts_Description = "TileByteCounts";
		public static string TileLength_Description = "TileLength";
		public static string TileOffset_Description = "TileOffset";
		public static string TileWidth_Description = "TileWidth";
		public static string TransferFunction_Description = "TransferFunction";
		public static string TransferRange_Description = "TransferRange";
		public static string WhitePoint_Description = "WhitePoint";
		public static string XPosition_Description = "XPosition";
		public static string XResolution_Description = "XResolution";
		public static string YCbCrCoefficients_Description = "YCbCrCoefficients";
		public static string YCbCrPositioning_Description = "YCbCrPositioning";
		public static string YCbCrSubsampling_Description = "YCbCrSubsampling";
		public static string YPosition_Description = "YPosition";
		public static string YResolution_Description = "YResolution";
		
		/// <summary>
		/// Static readonly, so it is assigned once by the type initializer and never replaced. It
		/// is declared after the public fields, and static field initializers run in textual order.
		/// The private constructor reads none of the other fields, so that order has no effect on
		/// this object.
		/// </summary>
		private static readonly PropertyTag _instance = new PropertyTag();
		
		/// <summary>
		/// Pairs one id with its name so tagArray can hold both in one element and Description can
		/// compare and return from the same slot. As a struct, each element is stored inline in the
		/// array rather than as a separate heap object. The type is private, so nothing outside
		/// this class can build or read these pairs.
		/// </summary>
		private struct IdDesc
		{
			/// <summary>
			/// The public fields are visible only inside this class, because the struct itself is
			/// private. Description reads id for the comparison and description for the result.
			/// </summary>
			public int id;
			public string description;
			/// <summary>
			/// Copies both arguments into the fields without validation. A duplicate id or a null
			/// name passed here would be stored as given, and the duplicate would then be subject
			/// to the first-match rule in Description.
			/// </summary>
			public IdDesc(int id_, string description_)
			{
				id = id_;
				description = description_;
			}
		}
		
		/// <summary>
		/// This table is the only data Description consults. It repeats the numeric and string
		/// literals rather than reading the public fields, so adding or changing a tag means
		/// editing this entry and both fields together. Entries are ordered by name, not by id, so
		/// a lookup must scan linearly; a binary search on id would need the table re-sorted first.
		/// If two entries ever shared an id, the earlier one would always win and the later one
		/// would be unreachable.
		/// </summary>
		private static IdDesc[] tagArray = new IdDesc[] {
			new IdDesc(315, "Artist"),
			new IdDesc(258, "BitsPerSample"),
			new IdDesc(265, "CellHeight"),
			new IdDesc(264, "CellWidth"),
			new IdDesc(20625, "ChrominanceTable"),
			new IdDesc(320, "ColorMap"),
			new IdDesc(20506, "ColorTransferFunction"),
			new IdDesc(259, "Compression"),
			new IdDesc(33432, "Copyright"),
			new IdDesc(306, "DateTime"),
			new IdDesc(269, "DocumentName"),
			new IdDesc(336, "DotRange"),
			new IdDesc(271, "EquipMake"),
			new IdDesc(272, "EquipModel"),
			new IdDesc(37378, "ExifAperture"),
			new IdDesc(37379, "ExifBrightness"),
			new IdDesc(41730, "ExifCfaPattern"),
			new IdDesc(40961, "ExifColorSpace"),
			new IdDesc(37122, "ExifCompBPP"),
			new IdDesc(37121, "ExifCompConfig"),
			new IdDesc(36868, "ExifDTDigitized"),
			new IdDesc(37522, "ExifDTDigSS"),
			new IdDesc(36867, "ExifDTOrig"),
			new IdDesc(37521, "ExifDTOrigSS"),
			new IdDesc(37520, "ExifDTSubsec"),
			new IdDesc(37380, "ExifExposureBias"),
			new IdDesc(41493, "ExifExposureIndex"),
			new IdDesc(34850, "ExifExposureProg"),
			new IdDesc(33434, "ExifExposureTime"),
			new IdDesc(41728, "ExifFileSource"),
			new IdDesc(37385, "ExifFlash"),
			new IdDesc(41483, "ExifFlashEnergy"),
			new IdDesc(33437, "ExifFNumber"),
			new IdDesc(37386, "ExifFocalLength"),
			new IdDesc(41488, "ExifFocalResUnit"),
			new IdDesc(41486, "ExifFocalXRes"),
			new IdDesc(41487, "ExifFocalYRes"),
			new IdDesc(40960, "ExifFPXVer"),
			new IdDesc(34665, "ExifIFD"),
			new IdDesc(40965, "ExifInterop"),
			new IdDesc(34855, "ExifISOSpeed"),
			new IdDesc(37384, "ExifLightSource"),
			new IdDesc(37500, "ExifMakerNote"),
			new IdDesc(37381, "ExifMaxAperture"),
			new IdDesc(37383, "ExifMeteringMode"),
			new IdDesc(34856, "ExifOECF"),
			new IdDesc(40962, "ExifPixXDim"),
			new IdDesc(40963, "ExifPixYDim"),
			new IdDesc(40964, "ExifRelatedWav"),
			new IdDesc(41729, "ExifSceneType"),
			new IdDesc(41495, "ExifSensingMethod"),
			new IdDesc(37377, "ExifShutterSpeed"),
			new IdDesc(41484, "ExifSpatialFR"),
			new IdDesc(34852, "ExifSpectralSense"),
			new IdDesc(37382, "ExifSubjectDist"),
			new IdDesc(41492, "ExifSubjectLoc"),
			new IdDesc(37510, "ExifUserComment"),
			new IdDesc(36864, "ExifVer"),
			new IdDesc(338, "ExtraSamples"),
			new IdDesc(266, "FillOrder"),
			new IdDesc(20736, "FrameDelay"),
			new IdDesc(289, "FreeByteCounts"),
			new IdDesc(288, "FreeOffset"),
			new IdDesc(769, "Gamma"),
			new IdDesc(20738, "GlobalPalette"),
			new IdDesc(6, "GpsAltitude"),
			new IdDesc(5, "GpsAltitudeRef"),
			new IdDesc(24, "GpsDestBear"),
			new IdDesc(23, "GpsDestBearRef"),
			new IdDesc(26, "GpsDestDist"),
			new IdDesc(25, "GpsDestDistRef"),
			new IdDesc(20, "GpsDestLat"),
			new IdDesc(19, "GpsDestLatRef"),
			new IdDesc(22, "GpsDestLong"),
			new IdDesc(21, "GpsDestLongRef"),
			new IdDesc(11, "GpsGpsDop"),
			new IdDesc(10, "GpsGpsMeasureMode"),
			new IdDesc(8, "GpsGpsSatellites"),
			new IdDesc(9, "GpsGpsStatus"),
			new IdDesc(7, "GpsGpsTime"),
			new IdDesc(34853, "GpsIFD"),
			new IdDesc(17, "GpsImgDir"),
			new IdDesc(16, "GpsImgDirRef"),
			new IdDesc(2, "GpsLatitude"),
			new IdDesc(1, "GpsLatitudeRef"),
			new IdDesc(4, "GpsLongitude"),
			new IdDesc(3, "GpsLongitudeRef"),
			new IdDesc(18, "GpsMapDatum"),
			new IdDesc(13, "GpsSpeed"),
			new IdDesc(12, "GpsSpeedRef"),
			new IdDesc(15, "GpsTrack"),
			new IdDesc(14, "GpsTrackRef"),
			new IdDesc(0, "GpsVer"),
			new IdDesc(291, "GrayResponseCurve"),
			new IdDesc(290, "GrayResponseUnit"),
			new IdDesc(20497, "GridSize"),
			new IdDesc(20492, "HalftoneDegree"),
			new IdDesc(321, "HalftoneHints"),
			new IdDesc(20490, "HalftoneLPI"),
			new IdDesc(20491, "HalftoneLPIUnit"),
			new IdDesc(20494, "HalftoneMisc"),
			new IdDesc(20495, "HalftoneScreen"),
			new IdDesc(20493, "HalftoneShape"),
			new IdDesc(316, "HostComputer"),
			new IdDesc(34675, "ICCProfile"),
			new IdDesc(770, "ICCProfileDescriptor"),
			new IdDesc(270, "ImageDescription"),
			new IdDesc(257, "ImageHeight"),
			new IdDesc(800, "ImageTitle"),
			new IdDesc(256, "ImageWidth"),
			new IdDesc(20739, "IndexBackground"),
			new IdDesc(20740, "IndexTransparent"),
			new IdDesc(333, "InkNames"),
			new IdDesc(332, "InkSet"),
			new IdDesc(521, "JPEGACTables"),
			new IdDesc(520, "JPEGDCTables"),
			new IdDesc(513, "JPEGInterFormat"),
			new IdDesc(514, "JPEGInterLength"),
			new IdDesc(517, "JPEGLosslessPredictors"),
			new IdDesc(518, "JPEGPointTransforms"),
			new IdDesc(512, "JPEGProc"),
			new IdDesc(519, "JPEGQTables"),
			new IdDesc(20496, "JPEGQuality"),
			new IdDesc(515, "JPEGRestartInterval"),
			new IdDesc(20737, "LoopCount"),
			new IdDesc(20624, "LuminanceTable"),
			new IdDesc(281, "MaxSampleValue"),
			new IdDesc(280, "MinSampleValue"),
			new IdDesc(254, "NewSubfileType"),
			new IdDesc(334, "NumberOfInks"),
			new IdDesc(274, "Orientation"),
			new IdDesc(285, "PageName"),
			new IdDesc(297, "PageNumber"),
			new IdDesc(20755, "PaletteHistogram"),
			new IdDesc(262, "PhotometricInterp"),
			new IdDesc(20753, "PixelPerUnitX"),
			new IdDesc(20754, "PixelPerUnitY"),
			new IdDesc(20752, "PixelUnit"),
			new IdDesc(284, "PlanarConfig"),
			new IdDesc(317, "Predictor"),
			new IdDesc(319, "PrimaryChromaticities"),
			new IdDesc(20485, "PrintFlags"),
			new IdDesc(20488, "PrintFlagsBleedWidth"),
			new IdDesc(20489, "PrintFlagsBleedWidthScale"),
			new IdDesc(20487, "PrintFlagsCrop"),
			new IdDesc(20486, "PrintFlagsVersion"),
			new IdDesc(532, "REFBlackWhite"),
			new IdDesc(296, "ResolutionUnit"),
			new IdDesc(20483, "ResolutionXLengthUnit"),
			new IdDesc(20481, "ResolutionXUnit"),
			new IdDesc(20484, "ResolutionYLengthUnit"),
			new IdDesc(20482, "ResolutionYUnit"),
			new IdDesc(278, "RowsPerStrip"),
			new IdDesc(339, "SampleFormat"),
			new IdDesc(277, "SamplesPerPixel"),
			new IdDesc(341, "SMaxSampleValue"),
			new IdDesc(340, "SMinSampleValue"),
			new IdDesc(305, "SoftwareUsed"),
			new IdDesc(771, "SRGBRenderingIntent"),
			new IdDesc(279, "StripBytesCount"),
			new IdDesc(273, "StripOffsets"),
			new IdDesc(255, "SubfileType"),
			new IdDesc(292, "T4Option"),
			new IdDesc(293, "T6Option"),
			new IdDesc(337, "TargetPrinter"),
			new IdDesc(263, "ThreshHolding"),
			new IdDesc(20532, "ThumbnailArtist"),
			new IdDesc(20514, "ThumbnailBitsPerSample"),
			new IdDesc(20501, "ThumbnailColorDepth"),
			new IdDesc(20505, "ThumbnailCompressedSize"),
			new IdDesc(20515, "ThumbnailCompression"),
			new IdDesc(20539, "ThumbnailCopyRight"),
			new IdDesc(20507, "ThumbnailData"),
			new IdDesc(20531, "ThumbnailDateTime"),
			new IdDesc(20518, "ThumbnailEquipMake"),
			new IdDesc(20519, "ThumbnailEquipModel"),
			new IdDesc(20498, "ThumbnailFormat"),
			new IdDesc(20500, "ThumbnailHeight"),
			new IdDesc(20517, "ThumbnailImageDescription"),
			new IdDesc(20513, "ThumbnailImageHeight"),
			new IdDesc(20512, "ThumbnailImageWidth"),
			new IdDesc(20521, "ThumbnailOrientation"),
			new IdDesc(20516, "ThumbnailPhotometricInterp"),
			new IdDesc(20527, "ThumbnailPlanarConfig"),
			new IdDesc(20502, "ThumbnailPlanes"),
			new IdDesc(20534, "ThumbnailPrimaryChromaticities"),
			new IdDesc(20503, "ThumbnailRawBytes"),
			new IdDesc(20538, "ThumbnailRefBlackWhite"),
			new IdDesc(20528, "ThumbnailResolutionUnit"),
			new IdDesc(20525, "ThumbnailResolutionX"),
			new IdDesc(20526, "ThumbnailResolutionY"),
			new IdDesc(20523, "ThumbnailRowsPerStrip"),
			new IdDesc(20522, "ThumbnailSamplesPerPixel"),
			new IdDesc(20504, "ThumbnailSize"),
			new IdDesc(20530, "ThumbnailSoftwareUsed"),
			new IdDesc(20524, "ThumbnailStripBytesCount"),
			new IdDesc(20520, "ThumbnailStripOffsets"),
			new IdDesc(20529, "ThumbnailTransferFunction"),
			new IdDesc(20533, "ThumbnailWhitePoint"),
			new IdDesc(20499, "ThumbnailWidth"),
			new IdDesc(20535, "ThumbnailYCbCrCoefficients"),
			new IdDesc(20537, "ThumbnailYCbCrPositioning"),
			new IdDesc(20536, "ThumbnailYCbCrSubsampling"),
			new IdDesc(325, "TileByteCounts"),
			new IdDesc(323, "TileLength"),
			new IdDesc(324, "TileOffset"),
			new IdDesc(322, "TileWidth"),
			new IdDesc(301, "TransferFunction"),
			new IdDesc(342, "TransferRange"),
			new IdDesc(318, "WhitePoint"),
			new IdDesc(286, "XPosition"),
			new IdDesc(282, "XResolution"),
			new IdDesc(529, "YCbCrCoefficients"),
			new IdDesc(531, "YCbCrPositioning"),
			new IdDesc(530, "YCbCrSubsampling"),
			new IdDesc(287, "YPosition"),
			new IdDesc(283, "YResolution")
		};
		
		/// <summary>
		/// Finds the name for tagId by walking tagArray from index 0 and returning at the first
		/// entry whose id equals tagId. Cost depends on where the match sits. Description(315)
		/// matches the first element, while Description(283) ("YResolution") and any id with no
		/// entry walk the whole table. Any int is accepted. Negative values, and values above the
		/// largest id (41730), simply never match.
		/// </summary>
		public static string Description(int tagId)
		{
			// Bounded by tagArray.Length, so the loop adapts to entries added or removed in the
			// initializer without any separate count to update.
			for (int ctr = 0; ctr < tagArray.Length; ctr++)
			{
				// Plain integer equality on the stored id. The public X_ID fields are never
				// consulted, so reassigning one of them does not change which entry matches here.
				if (tagArray[ctr].id == tagId)
				{
					// Returning from inside the loop gives first-match semantics and stops the
					// scan early. For example, Description(256) returns as soon as it reaches the
					// "ImageWidth" entry.
					return tagArray[ctr].description;
				}
			}

			// Reached only after the loop has checked every entry without a match, for example for
			// 99999 or -1. Unknown input never raises an exception; it always ends here with this
			// fixed value.
			return "";
		}
	}	
}

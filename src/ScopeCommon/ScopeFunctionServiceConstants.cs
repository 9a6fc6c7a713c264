/*
 * Holds string names for the scope function services: slow, fast, import, export, channel,
 * trigger, parameter settings, capture data, configuration save and open, trace comment, trace
 * image copy and FFT configuration. Each value repeats its constant name, except the last.
 */
namespace ScopeCommon
{
   public static class ScopeFunctionServiceConstants
   {      
      public const string ScopeSlowService="ScopeSlowService";
      public const string ScopeFastService="ScopeFastService";
      public const string ScopeImportService="ScopeImportService";
      public const string ScopeExportService="ScopeExportService";
      public const string ScopeChannelService="ScopeChannelService";
      public const string ScopeTriggerService="ScopeTriggerService";
      public const string ScopeParameterSettingsService="ScopeParameterSettingsService";
      public const string ScopeCaptureDataService="ScopeCaptureDataService";
      public const string ScopeSaveConfigurationService="ScopeSaveConfigurationService";
      public const string ScopeOpenConfigurationService="ScopeOpenConfigurationService";
      public const string ScopeAddTraceCommentService="ScopeAddTraceCommentService";
      public const string ScopeCopyTraceImageService="ScopeCopyTraceImageService";
      public const string ScopeFFTConfigurationService="ScopeFFTConfigurationService";
      /// <summary>
      /// Unlike the other entries, this value is "Oscilloscope" and not the constant's name, so
      /// searching for the name does not find the string.
      /// </summary>
      public const string ScopeOscilloscope="Oscilloscope";
   }
}

using System.Configuration;

namespace HelperUtility
{
    /// <summary>
    /// The chart's display switches, kept in the user's application settings. Each chart window
    /// reads them once, when FrmChartNew is first used.
    /// </summary>
    internal sealed class Settings1 : ApplicationSettingsBase
    {
        private static readonly Settings1 defaultInstance = (Settings1)Synchronized(new Settings1());

        public static Settings1 Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowGaps { get { return (bool)this["ShowGaps"]; } set { this["ShowGaps"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DaySamparition { get { return (bool)this["DaySamparition"]; } set { this["DaySamparition"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowStudyParam { get { return (bool)this["ShowStudyParam"]; } set { this["ShowStudyParam"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowHorizontalGridLines { get { return (bool)this["ShowHorizontalGridLines"]; } set { this["ShowHorizontalGridLines"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowVerticalGridLines { get { return (bool)this["ShowVerticalGridLines"]; } set { this["ShowVerticalGridLines"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPivot { get { return (bool)this["ShowPivot"]; } set { this["ShowPivot"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPrevCloseLine { get { return (bool)this["ShowPrevCloseLine"]; } set { this["ShowPrevCloseLine"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowAvgLine { get { return (bool)this["ShowAvgLine"]; } set { this["ShowAvgLine"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowVolumeBars { get { return (bool)this["ShowVolumeBars"]; } set { this["ShowVolumeBars"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowStudyReferenceOnTooltip { get { return (bool)this["ShowStudyReferenceOnTooltip"]; } set { this["ShowStudyReferenceOnTooltip"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPrevLowLine { get { return (bool)this["ShowPrevLowLine"]; } set { this["ShowPrevLowLine"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPrevHighLine { get { return (bool)this["ShowPrevHighLine"]; } set { this["ShowPrevHighLine"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPrevOpenLine { get { return (bool)this["ShowPrevOpenLine"]; } set { this["ShowPrevOpenLine"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowR1 { get { return (bool)this["ShowR1"]; } set { this["ShowR1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowS1 { get { return (bool)this["ShowS1"]; } set { this["ShowS1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowR2 { get { return (bool)this["ShowR2"]; } set { this["ShowR2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowS2 { get { return (bool)this["ShowS2"]; } set { this["ShowS2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowR3 { get { return (bool)this["ShowR3"]; } set { this["ShowR3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowS3 { get { return (bool)this["ShowS3"]; } set { this["ShowS3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowR4 { get { return (bool)this["ShowR4"]; } set { this["ShowR4"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowS4 { get { return (bool)this["ShowS4"]; } set { this["ShowS4"] = value; } }
    }
}

namespace HelperUtility.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("HelperUtility.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap _22965239_recycle_sign_web_icon_flat_design_0000 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186200), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _40_Studies {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186300), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _checked {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186326), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _unchecked {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186346), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ajax_loader {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186370), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap All_tools {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186396), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Ap {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186418), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_down_0000 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186426), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Arrow_line {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186460), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_up_0001 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186484), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap bar_size {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186514), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnBuy {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(90214), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnSell {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(90230), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon Bull_512 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186534), resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ch {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186554), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Change_P {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186562), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap change_Script {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186582), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap changeP {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186612), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap chart_setting {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186630), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Circle {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(32030), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap coming_soon {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186660), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap coming_soon1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186686), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Corp_A {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186714), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] cur1046 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186730), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Data_W {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186748), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186764), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Delete1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186780), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap edit_icon {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186798), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap end {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186820), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap equal {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186830), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Event_Tracker {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186844), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exp_Down {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186874), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exp_Down_Inverted {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186894), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exp_Up {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186932), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exp_Up_Inverted {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186948), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fb {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186982), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Feedbacklogo {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(186990), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fr {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187018), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fr_07 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187026), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ft {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187040), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap gf {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187048), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Green_dialogue_box {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187056), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Home2 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187096), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap hot_log {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187110), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap icClose {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187128), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap icMax {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187146), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap icMin {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187160), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap left {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187174), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap load_study {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187186), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap load_tools {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187210), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lock_md {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187234), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lock_md1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187252), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap log_Scale {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187272), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Normal_line {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187294), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap note {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187320), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap print {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187332), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Profi {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187346), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap rb {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187360), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Rectangle {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(32046), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap recycle {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187368), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Red_dialogue_box {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187386), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187422), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap refreshCht {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187440), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Remove_all {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187464), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Remove_tool {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187488), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap right1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187514), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Risk_reward_long {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187530), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Risk_reward_short {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187566), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Save_study {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187604), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Save_tools {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187628), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap sb {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187652), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap searchactive001 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187660), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap searchactive0011 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187694), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap searchinactive {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187730), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap searchinactive_0000 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187762), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap searchinactive1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187804), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Service_Request {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(167236), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Settings {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(32784), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Settings1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187838), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap sl {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187860), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Spread_Watch {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187868), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap sr {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187896), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap study_Manger {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187904), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap taskbarimg {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187932), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BELNEZAPageHeader {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187956), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tick_listing {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(187986), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Tick_Watch {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188014), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap titlerrr {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188038), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap titlerrr1 {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188058), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tool_box {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188080), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tools {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188100), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Trend {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(147384), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Trend_line {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188114), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Vertical_Line {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188138), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Webinar {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188168), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap white_dialogue_box {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188186), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Yellow_alert_box {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188226), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap zoom_in {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188262), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap zoom_out {
            get {
                object obj = ResourceManager.GetObject(StringResources.Strings.GetString(188280), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}

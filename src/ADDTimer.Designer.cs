namespace ADDTimer {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class ADDTimer {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ADDTimer() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ADDTimer.ADDTimer", typeof(ADDTimer).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AccessError {
            get {
                return ResourceManager.GetString("AccessError", resourceCulture);
            }
        }
        
        public static string ApplicationTitle {
            get {
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        
        public static string AutoStartComment {
            get {
                return ResourceManager.GetString("AutoStartComment", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon Clock {
            get {
                object obj = ResourceManager.GetObject("Clock", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string ConfigFormAutostart {
            get {
                return ResourceManager.GetString("ConfigFormAutostart", resourceCulture);
            }
        }

        public static string ConfigFormDurationIn {
            get {
                return ResourceManager.GetString("ConfigFormDurationIn", resourceCulture);
            }
        }
        
        public static string ConfigFormDurationUnits {
            get {
                return ResourceManager.GetString("ConfigFormDurationUnits", resourceCulture);
            }
        }

        public static string ConfigFormMessage {
            get {
                return ResourceManager.GetString("ConfigFormMessage", resourceCulture);
            }
        }
        
        public static string ConfigFormShortcutQuestion {
            get {
                return ResourceManager.GetString("ConfigFormShortcutQuestion", resourceCulture);
            }
        }
        
        public static string ConfigFormShortcutQuestionTitle {
            get {
                return ResourceManager.GetString("ConfigFormShortcutQuestionTitle", resourceCulture);
            }
        }
        
        public static string ConfigFormSpeak {
            get {
                return ResourceManager.GetString("ConfigFormSpeak", resourceCulture);
            }
        }
        
        public static string ConfigFormTitle {
            get {
                return ResourceManager.GetString("ConfigFormTitle", resourceCulture);
            }
        }
        
        public static string DefaultMessage {
            get {
                return ResourceManager.GetString("DefaultMessage", resourceCulture);
            }
        }
        
        public static string DoneText {
            get {
                return ResourceManager.GetString("DoneText", resourceCulture);
            }
        }
        
        public static string DurationComment {
            get {
                return ResourceManager.GetString("DurationComment", resourceCulture);
            }
        }
        
        public static string FileNotFoundError {
            get {
                return ResourceManager.GetString("FileNotFoundError", resourceCulture);
            }
        }

        public static string FormattingError {
            get {
                return ResourceManager.GetString("FormattingError", resourceCulture);
            }
        }

        public static string HelpHint {
            get {
                return ResourceManager.GetString("HelpHint", resourceCulture);
            }
        }

        public static string MaximizedComment {
            get {
                return ResourceManager.GetString("MaximizedComment", resourceCulture);
            }
        }
        
        public static string MaximizeText {
            get {
                return ResourceManager.GetString("MaximizeText", resourceCulture);
            }
        }

        public static string MessageComment {
            get {
                return ResourceManager.GetString("MessageComment", resourceCulture);
            }
        }
        
        public static string NotificationBalloonText {
            get {
                return ResourceManager.GetString("NotificationBalloonText", resourceCulture);
            }
        }
        
        public static string OpenError {
            get {
                return ResourceManager.GetString("OpenError", resourceCulture);
            }
        }
        
        public static string ReadAutoStartError {
            get {
                return ResourceManager.GetString("ReadAutoStartError", resourceCulture);
            }
        }
        
        public static string ReadDurationError {
            get {
                return ResourceManager.GetString("ReadDurationError", resourceCulture);
            }
        }
        
        public static string ReadLaunchMaximizedError {
            get {
                return ResourceManager.GetString("ReadLaunchMaximizedError", resourceCulture);
            }
        }

        public static string ReadMessageError {
            get {
                return ResourceManager.GetString("ReadMessageError", resourceCulture);
            }
        }
        
        public static string ReadShouldSpeakError {
            get {
                return ResourceManager.GetString("ReadShouldSpeakError", resourceCulture);
            }
        }

        public static string ResetText {
            get {
                return ResourceManager.GetString("ResetText", resourceCulture);
            }
        }
        
        public static string ShortcutHint {
            get {
                return ResourceManager.GetString("ShortcutHint", resourceCulture);
            }
        }
        
        public static string SpeakComment {
            get {
                return ResourceManager.GetString("SpeakComment", resourceCulture);
            }
        }

        public static string StartText {
            get {
                return ResourceManager.GetString("StartText", resourceCulture);
            }
        }
        
        public static string StopText {
            get {
                return ResourceManager.GetString("StopText", resourceCulture);
            }
        }
        
        public static string WordForErrorLC {
            get {
                return ResourceManager.GetString("WordForErrorLC", resourceCulture);
            }
        }
        
        public static string WordForErrorUC {
            get {
                return ResourceManager.GetString("WordForErrorUC", resourceCulture);
            }
        }
        
        public static string WordForMinutesLC {
            get {
                return ResourceManager.GetString("WordForMinutesLC", resourceCulture);
            }
        }
        
        public static string WordForMinutesUC {
            get {
                return ResourceManager.GetString("WordForMinutesUC", resourceCulture);
            }
        }
                
        public static string WordForSecondsLC {
            get {
                return ResourceManager.GetString("WordForSecondsLC", resourceCulture);
            }
        }
        
        public static string WordForSecondsUC {
            get {
                return ResourceManager.GetString("WordForSecondsUC", resourceCulture);
            }
        }
        
        public static string WriteDurationError {
            get {
                return ResourceManager.GetString("WriteDurationError", resourceCulture);
            }
        }
        
        public static string WriteErrorTitle {
            get {
                return ResourceManager.GetString("WriteErrorTitle", resourceCulture);
            }
        }
        
        public static string WriteFileError {
            get {
                return ResourceManager.GetString("WriteFileError", resourceCulture);
            }
        }
        
        public static string WriteMessageError {
            get {
                return ResourceManager.GetString("WriteMessageError", resourceCulture);
            }
        }

        public static string WriteShortcutError {
            get {
                return ResourceManager.GetString("WriteShortcutError", resourceCulture);
            }
        }
        
        public static string WriteShortcutErrorTitle {
            get {
                return ResourceManager.GetString("WriteShortcutErrorTitle", resourceCulture);
            }
        }
        
        public static string XMLError {
            get {
                return ResourceManager.GetString("XMLError", resourceCulture);
            }
        }
    }
}

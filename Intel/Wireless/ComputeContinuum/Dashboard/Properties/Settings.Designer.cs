namespace Intel.Wireless.ComputeContinuum.Dashboard.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AppLog.log")]
        public string LogFileName {
            get {
                return ((string)(this["LogFileName"]));
            }
            set {
                this["LogFileName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int P2PPort {
            get {
                return ((int)(this["P2PPort"]));
            }
            set {
                this["P2PPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DEBUG")]
        public string LogLevel {
            get {
                return ((string)(this["LogLevel"]));
            }
            set {
                this["LogLevel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.0.198")]
        public string P2PIpAddress {
            get {
                return ((string)(this["P2PIpAddress"]));
            }
            set {
                this["P2PIpAddress"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int PanConnectionTimeout {
            get {
                return ((int)(this["PanConnectionTimeout"]));
            }
            set {
                this["PanConnectionTimeout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public uint DefaultChannel {
            get {
                return ((uint)(this["DefaultChannel"]));
            }
            set {
                this["DefaultChannel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public uint GoIntent {
            get {
                return ((uint)(this["GoIntent"]));
            }
            set {
                this["GoIntent"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLogView {
            get {
                return ((bool)(this["ShowLogView"]));
            }
            set {
                this["ShowLogView"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableWindowBlur {
            get {
                return ((bool)(this["EnableWindowBlur"]));
            }
            set {
                this["EnableWindowBlur"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CloseFileTransferViewWhenDone {
            get {
                return ((bool)(this["CloseFileTransferViewWhenDone"]));
            }
            set {
                this["CloseFileTransferViewWhenDone"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10001")]
        public int FakeChatPort {
            get {
                return ((int)(this["FakeChatPort"]));
            }
            set {
                this["FakeChatPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableFakeChatServer {
            get {
                return ((bool)(this["EnableFakeChatServer"]));
            }
            set {
                this["EnableFakeChatServer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeFakeScanResults {
            get {
                return ((bool)(this["IncludeFakeScanResults"]));
            }
            set {
                this["IncludeFakeScanResults"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UsePersistantConnection {
            get {
                return ((bool)(this["UsePersistantConnection"]));
            }
            set {
                this["UsePersistantConnection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowScanButton {
            get {
                return ((bool)(this["ShowScanButton"]));
            }
            set {
                this["ShowScanButton"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" />")]
        public global::System.Collections.Specialized.StringCollection MacIncludeFilter {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["MacIncludeFilter"]));
            }
            set {
                this["MacIncludeFilter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RegisterFirstName {
            get {
                return ((string)(this["RegisterFirstName"]));
            }
            set {
                this["RegisterFirstName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RegisterLastName {
            get {
                return ((string)(this["RegisterLastName"]));
            }
            set {
                this["RegisterLastName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RegisterEmail {
            get {
                return ((string)(this["RegisterEmail"]));
            }
            set {
                this["RegisterEmail"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsRegistered {
            get {
                return ((bool)(this["IsRegistered"]));
            }
            set {
                this["IsRegistered"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyncUsername {
            get {
                return ((string)(this["SyncUsername"]));
            }
            set {
                this["SyncUsername"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyncPasswordHash {
            get {
                return ((string)(this["SyncPasswordHash"]));
            }
            set {
                this["SyncPasswordHash"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowSyncProgressTab {
            get {
                return ((bool)(this["ShowSyncProgressTab"]));
            }
            set {
                this["ShowSyncProgressTab"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SkipSyncPreview {
            get {
                return ((bool)(this["SkipSyncPreview"]));
            }
            set {
                this["SkipSyncPreview"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncAuthentication {
            get {
                return ((bool)(this["NoSyncAuthentication"]));
            }
            set {
                this["NoSyncAuthentication"] = value;
            }
        }
    }
}

namespace _soldeLin {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("AccountsData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class AccountsData : global::System.Data.DataSet {
        
        private ApplicationGlobalSettingsDataTable tableApplicationGlobalSettings;
        
        private ProfileInfoDataTable tableProfileInfo;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public AccountsData() {
            this.BeginInit();
            this.InitClass();
            base.Tables.CollectionChanged += new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Relations.CollectionChanged += new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ApplicationGlobalSettingsDataTable ApplicationGlobalSettings {
            get {
                return this.tableApplicationGlobalSettings;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ProfileInfoDataTable ProfileInfo {
            get {
                return this.tableProfileInfo;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            AccountsData cln = ((AccountsData)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableApplicationGlobalSettings = ((ApplicationGlobalSettingsDataTable)(base.Tables["ApplicationGlobalSettings"]));
            if ((this.tableApplicationGlobalSettings != null)) {
                this.tableApplicationGlobalSettings.InitVars();
            }
            this.tableProfileInfo = ((ProfileInfoDataTable)(base.Tables["ProfileInfo"]));
            if ((this.tableProfileInfo != null)) {
                this.tableProfileInfo.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "AccountsData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/AccountsData.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableProfileInfo = new ProfileInfoDataTable();
            base.Tables.Add(this.tableProfileInfo);
            this.tableApplicationGlobalSettings = new ApplicationGlobalSettingsDataTable();
            base.Tables.Add(this.tableApplicationGlobalSettings);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            AccountsData ds = new AccountsData();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (!xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
            return type;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ApplicationGlobalSettingsRowChangeEventHandler(object sender, ApplicationGlobalSettingsRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ProfileInfoRowChangeEventHandler(object sender, ProfileInfoRowChangeEvent e);
        
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ApplicationGlobalSettingsDataTable : global::System.Data.TypedTableBase<ApplicationGlobalSettingsRow> {
            
            private global::System.Data.DataColumn columnStunServer;
            
            private global::System.Data.DataColumn columnLocalSipPort;
            
            private global::System.Data.DataColumn columnEchoCancellation;
            
            private global::System.Data.DataColumn columnVAD;
            
            private global::System.Data.DataColumn columnMicGain;
            
            private global::System.Data.DataColumn columnExpandPhoneBookPlus;
            
            private global::System.Data.DataColumn columnLaunchExternalApplication;
            
            private global::System.Data.DataColumn columnLaunchApplicationExecutablePath;
            
            private global::System.Data.DataColumn columnLaunchApplicationParameters;
            
            private global::System.Data.DataColumn columnLaunchApplicationNotifyWhen;
            
            private global::System.Data.DataColumn columnOverrideDefaultLanguage;
            
            private global::System.Data.DataColumn columnPreferredLanguage;
            
            private global::System.Data.DataColumn columnMicrophoneDeviceGuid;
            
            private global::System.Data.DataColumn columnSpeakerDeviceGuid;
            
            private global::System.Data.DataColumn columnRingingDeviceGuid;
            
            private global::System.Data.DataColumn columnEchoCancellationTailLenMs;
            
            private global::System.Data.DataColumn columnApplicationTheme;
            
            private global::System.Data.DataColumn columnMainWindowLeft;
            
            private global::System.Data.DataColumn columnMainWindowTop;
            
            private global::System.Data.DataColumn columnIsPresenceWindowRequired;
            
            private global::System.Data.DataColumn columnStealFocusOnIncomingCall;
            
            private global::System.Data.DataColumn columnCaptureDeviceGuid;
            
            private global::System.Data.DataColumn columnIsVideoEnabled;
            
            private global::System.Data.DataColumn columnEncoderResolution;
            
            private global::System.Data.DataColumn columnEncoderFPS;
            
            private global::System.Data.DataColumn columnEncoderBandwidth;
            
            private global::System.Data.DataColumn columnVideoWindowLeft;
            
            private global::System.Data.DataColumn columnVideoWindowTop;
            
            private global::System.Data.DataColumn columnVideoWindowWidth;
            
            private global::System.Data.DataColumn columnVideoWindowHeight;
            
            private global::System.Data.DataColumn columnIsVideoWindowMaximized;
            
            private global::System.Data.DataColumn columnIsVideoWindowFullscreen;
            
            private global::System.Data.DataColumn columnHotkeys;
            
            private global::System.Data.DataColumn columnSyncWithOffice365;
            
            private global::System.Data.DataColumn columnOffice365Account;
            
            private global::System.Data.DataColumn columnOffice365Secret;
            
            private global::System.Data.DataColumn columnGoogleAccount;
            
            private global::System.Data.DataColumn columnSyncWithGoogle;
            
            private global::System.Data.DataColumn columnIsBusyLampFieldExpanded;
            
            private global::System.Data.DataColumn columnSwitchboardWindowLeft;
            
            private global::System.Data.DataColumn columnSwitchboardWindowTop;
            
            private global::System.Data.DataColumn columnSwitchboardWindowWidth;
            
            private global::System.Data.DataColumn columnSwitchboardWindowHeight;
            
            private global::System.Data.DataColumn columnIsSwitchboardWindowMaximized;
            
            private global::System.Data.DataColumn columnDefaultDragAndDropTransferType;
            
            private global::System.Data.DataColumn columnActiveCallsCallerColumnWidth;
            
            private global::System.Data.DataColumn columnActiveCallsCalleeColumnWidth;
            
            private global::System.Data.DataColumn columnActiveCallsDurationColumnWidth;
            
            private global::System.Data.DataColumn columnSwitchboardLayoutTop;
            
            private global::System.Data.DataColumn columnSwitchboardLayoutBottom;
            
            private global::System.Data.DataColumn columnSwitchboardLayoutLeft;
            
            private global::System.Data.DataColumn columnSwitchboardLayoutRight;
            
            private global::System.Data.DataColumn columnIsCustomImageSet;
            
            private global::System.Data.DataColumn columnCustomImagePath;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ApplicationGlobalSettingsDataTable() {
                this.TableName = "ApplicationGlobalSettings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ApplicationGlobalSettingsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected ApplicationGlobalSettingsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn StunServerColumn {
                get {
                    return this.columnStunServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LocalSipPortColumn {
                get {
                    return this.columnLocalSipPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn EchoCancellationColumn {
                get {
                    return this.columnEchoCancellation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VADColumn {
                get {
                    return this.columnVAD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MicGainColumn {
                get {
                    return this.columnMicGain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ExpandPhoneBookPlusColumn {
                get {
                    return this.columnExpandPhoneBookPlus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LaunchExternalApplicationColumn {
                get {
                    return this.columnLaunchExternalApplication;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LaunchApplicationExecutablePathColumn {
                get {
                    return this.columnLaunchApplicationExecutablePath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LaunchApplicationParametersColumn {
                get {
                    return this.columnLaunchApplicationParameters;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LaunchApplicationNotifyWhenColumn {
                get {
                    return this.columnLaunchApplicationNotifyWhen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OverrideDefaultLanguageColumn {
                get {
                    return this.columnOverrideDefaultLanguage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PreferredLanguageColumn {
                get {
                    return this.columnPreferredLanguage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MicrophoneDeviceGuidColumn {
                get {
                    return this.columnMicrophoneDeviceGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SpeakerDeviceGuidColumn {
                get {
                    return this.columnSpeakerDeviceGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RingingDeviceGuidColumn {
                get {
                    return this.columnRingingDeviceGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn EchoCancellationTailLenMsColumn {
                get {
                    return this.columnEchoCancellationTailLenMs;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ApplicationThemeColumn {
                get {
                    return this.columnApplicationTheme;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MainWindowLeftColumn {
                get {
                    return this.columnMainWindowLeft;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MainWindowTopColumn {
                get {
                    return this.columnMainWindowTop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsPresenceWindowRequiredColumn {
                get {
                    return this.columnIsPresenceWindowRequired;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn StealFocusOnIncomingCallColumn {
                get {
                    return this.columnStealFocusOnIncomingCall;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CaptureDeviceGuidColumn {
                get {
                    return this.columnCaptureDeviceGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsVideoEnabledColumn {
                get {
                    return this.columnIsVideoEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn EncoderResolutionColumn {
                get {
                    return this.columnEncoderResolution;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn EncoderFPSColumn {
                get {
                    return this.columnEncoderFPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn EncoderBandwidthColumn {
                get {
                    return this.columnEncoderBandwidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VideoWindowLeftColumn {
                get {
                    return this.columnVideoWindowLeft;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VideoWindowTopColumn {
                get {
                    return this.columnVideoWindowTop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VideoWindowWidthColumn {
                get {
                    return this.columnVideoWindowWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VideoWindowHeightColumn {
                get {
                    return this.columnVideoWindowHeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsVideoWindowMaximizedColumn {
                get {
                    return this.columnIsVideoWindowMaximized;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsVideoWindowFullscreenColumn {
                get {
                    return this.columnIsVideoWindowFullscreen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn HotkeysColumn {
                get {
                    return this.columnHotkeys;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SyncWithOffice365Column {
                get {
                    return this.columnSyncWithOffice365;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn Office365AccountColumn {
                get {
                    return this.columnOffice365Account;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn Office365SecretColumn {
                get {
                    return this.columnOffice365Secret;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn GoogleAccountColumn {
                get {
                    return this.columnGoogleAccount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SyncWithGoogleColumn {
                get {
                    return this.columnSyncWithGoogle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsBusyLampFieldExpandedColumn {
                get {
                    return this.columnIsBusyLampFieldExpanded;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardWindowLeftColumn {
                get {
                    return this.columnSwitchboardWindowLeft;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardWindowTopColumn {
                get {
                    return this.columnSwitchboardWindowTop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardWindowWidthColumn {
                get {
                    return this.columnSwitchboardWindowWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardWindowHeightColumn {
                get {
                    return this.columnSwitchboardWindowHeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsSwitchboardWindowMaximizedColumn {
                get {
                    return this.columnIsSwitchboardWindowMaximized;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DefaultDragAndDropTransferTypeColumn {
                get {
                    return this.columnDefaultDragAndDropTransferType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ActiveCallsCallerColumnWidthColumn {
                get {
                    return this.columnActiveCallsCallerColumnWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ActiveCallsCalleeColumnWidthColumn {
                get {
                    return this.columnActiveCallsCalleeColumnWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ActiveCallsDurationColumnWidthColumn {
                get {
                    return this.columnActiveCallsDurationColumnWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardLayoutTopColumn {
                get {
                    return this.columnSwitchboardLayoutTop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardLayoutBottomColumn {
                get {
                    return this.columnSwitchboardLayoutBottom;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardLayoutLeftColumn {
                get {
                    return this.columnSwitchboardLayoutLeft;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardLayoutRightColumn {
                get {
                    return this.columnSwitchboardLayoutRight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsCustomImageSetColumn {
                get {
                    return this.columnIsCustomImageSet;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CustomImagePathColumn {
                get {
                    return this.columnCustomImagePath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ApplicationGlobalSettingsRow this[int index] {
                get {
                    return ((ApplicationGlobalSettingsRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ApplicationGlobalSettingsRowChangeEventHandler ApplicationGlobalSettingsRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ApplicationGlobalSettingsRowChangeEventHandler ApplicationGlobalSettingsRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ApplicationGlobalSettingsRowChangeEventHandler ApplicationGlobalSettingsRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ApplicationGlobalSettingsRowChangeEventHandler ApplicationGlobalSettingsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddApplicationGlobalSettingsRow(ApplicationGlobalSettingsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ApplicationGlobalSettingsDataTable cln = ((ApplicationGlobalSettingsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ApplicationGlobalSettingsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnStunServer = base.Columns["StunServer"];
                this.columnLocalSipPort = base.Columns["LocalSipPort"];
                this.columnEchoCancellation = base.Columns["EchoCancellation"];
                this.columnVAD = base.Columns["VAD"];
                this.columnMicGain = base.Columns["MicGain"];
                this.columnExpandPhoneBookPlus = base.Columns["ExpandPhoneBookPlus"];
                this.columnLaunchExternalApplication = base.Columns["LaunchExternalApplication"];
                this.columnLaunchApplicationExecutablePath = base.Columns["LaunchApplicationExecutablePath"];
                this.columnLaunchApplicationParameters = base.Columns["LaunchApplicationParameters"];
                this.columnLaunchApplicationNotifyWhen = base.Columns["LaunchApplicationNotifyWhen"];
                this.columnOverrideDefaultLanguage = base.Columns["OverrideDefaultLanguage"];
                this.columnPreferredLanguage = base.Columns["PreferredLanguage"];
                this.columnMicrophoneDeviceGuid = base.Columns["MicrophoneDeviceGuid"];
                this.columnSpeakerDeviceGuid = base.Columns["SpeakerDeviceGuid"];
                this.columnRingingDeviceGuid = base.Columns["RingingDeviceGuid"];
                this.columnEchoCancellationTailLenMs = base.Columns["EchoCancellationTailLenMs"];
                this.columnApplicationTheme = base.Columns["ApplicationTheme"];
                this.columnMainWindowLeft = base.Columns["MainWindowLeft"];
                this.columnMainWindowTop = base.Columns["MainWindowTop"];
                this.columnIsPresenceWindowRequired = base.Columns["IsPresenceWindowRequired"];
                this.columnStealFocusOnIncomingCall = base.Columns["StealFocusOnIncomingCall"];
                this.columnCaptureDeviceGuid = base.Columns["CaptureDeviceGuid"];
                this.columnIsVideoEnabled = base.Columns["IsVideoEnabled"];
                this.columnEncoderResolution = base.Columns["EncoderResolution"];
                this.columnEncoderFPS = base.Columns["EncoderFPS"];
                this.columnEncoderBandwidth = base.Columns["EncoderBandwidth"];
                this.columnVideoWindowLeft = base.Columns["VideoWindowLeft"];
                this.columnVideoWindowTop = base.Columns["VideoWindowTop"];
                this.columnVideoWindowWidth = base.Columns["VideoWindowWidth"];
                this.columnVideoWindowHeight = base.Columns["VideoWindowHeight"];
                this.columnIsVideoWindowMaximized = base.Columns["IsVideoWindowMaximized"];
                this.columnIsVideoWindowFullscreen = base.Columns["IsVideoWindowFullscreen"];
                this.columnHotkeys = base.Columns["Hotkeys"];
                this.columnSyncWithOffice365 = base.Columns["SyncWithOffice365"];
                this.columnOffice365Account = base.Columns["Office365Account"];
                this.columnOffice365Secret = base.Columns["Office365Secret"];
                this.columnGoogleAccount = base.Columns["GoogleAccount"];
                this.columnSyncWithGoogle = base.Columns["SyncWithGoogle"];
                this.columnIsBusyLampFieldExpanded = base.Columns["IsBusyLampFieldExpanded"];
                this.columnSwitchboardWindowLeft = base.Columns["SwitchboardWindowLeft"];
                this.columnSwitchboardWindowTop = base.Columns["SwitchboardWindowTop"];
                this.columnSwitchboardWindowWidth = base.Columns["SwitchboardWindowWidth"];
                this.columnSwitchboardWindowHeight = base.Columns["SwitchboardWindowHeight"];
                this.columnIsSwitchboardWindowMaximized = base.Columns["IsSwitchboardWindowMaximized"];
                this.columnDefaultDragAndDropTransferType = base.Columns["DefaultDragAndDropTransferType"];
                this.columnActiveCallsCallerColumnWidth = base.Columns["ActiveCallsCallerColumnWidth"];
                this.columnActiveCallsCalleeColumnWidth = base.Columns["ActiveCallsCalleeColumnWidth"];
                this.columnActiveCallsDurationColumnWidth = base.Columns["ActiveCallsDurationColumnWidth"];
                this.columnSwitchboardLayoutTop = base.Columns["SwitchboardLayoutTop"];
                this.columnSwitchboardLayoutBottom = base.Columns["SwitchboardLayoutBottom"];
                this.columnSwitchboardLayoutLeft = base.Columns["SwitchboardLayoutLeft"];
                this.columnSwitchboardLayoutRight = base.Columns["SwitchboardLayoutRight"];
                this.columnIsCustomImageSet = base.Columns["IsCustomImageSet"];
                this.columnCustomImagePath = base.Columns["CustomImagePath"];
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnStunServer = new global::System.Data.DataColumn("StunServer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStunServer);
                this.columnLocalSipPort = new global::System.Data.DataColumn("LocalSipPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocalSipPort);
                this.columnEchoCancellation = new global::System.Data.DataColumn("EchoCancellation", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEchoCancellation);
                this.columnVAD = new global::System.Data.DataColumn("VAD", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAD);
                this.columnMicGain = new global::System.Data.DataColumn("MicGain", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMicGain);
                this.columnExpandPhoneBookPlus = new global::System.Data.DataColumn("ExpandPhoneBookPlus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpandPhoneBookPlus);
                this.columnLaunchExternalApplication = new global::System.Data.DataColumn("LaunchExternalApplication", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaunchExternalApplication);
                this.columnLaunchApplicationExecutablePath = new global::System.Data.DataColumn("LaunchApplicationExecutablePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaunchApplicationExecutablePath);
                this.columnLaunchApplicationParameters = new global::System.Data.DataColumn("LaunchApplicationParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaunchApplicationParameters);
                this.columnLaunchApplicationNotifyWhen = new global::System.Data.DataColumn("LaunchApplicationNotifyWhen", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLaunchApplicationNotifyWhen);
                this.columnOverrideDefaultLanguage = new global::System.Data.DataColumn("OverrideDefaultLanguage", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverrideDefaultLanguage);
                this.columnPreferredLanguage = new global::System.Data.DataColumn("PreferredLanguage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPreferredLanguage);
                this.columnMicrophoneDeviceGuid = new global::System.Data.DataColumn("MicrophoneDeviceGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMicrophoneDeviceGuid);
                this.columnSpeakerDeviceGuid = new global::System.Data.DataColumn("SpeakerDeviceGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpeakerDeviceGuid);
                this.columnRingingDeviceGuid = new global::System.Data.DataColumn("RingingDeviceGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRingingDeviceGuid);
                this.columnEchoCancellationTailLenMs = new global::System.Data.DataColumn("EchoCancellationTailLenMs", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEchoCancellationTailLenMs);
                this.columnApplicationTheme = new global::System.Data.DataColumn("ApplicationTheme", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationTheme);
                this.columnMainWindowLeft = new global::System.Data.DataColumn("MainWindowLeft", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainWindowLeft);
                this.columnMainWindowTop = new global::System.Data.DataColumn("MainWindowTop", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMainWindowTop);
                this.columnIsPresenceWindowRequired = new global::System.Data.DataColumn("IsPresenceWindowRequired", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPresenceWindowRequired);
                this.columnStealFocusOnIncomingCall = new global::System.Data.DataColumn("StealFocusOnIncomingCall", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStealFocusOnIncomingCall);
                this.columnCaptureDeviceGuid = new global::System.Data.DataColumn("CaptureDeviceGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCaptureDeviceGuid);
                this.columnIsVideoEnabled = new global::System.Data.DataColumn("IsVideoEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsVideoEnabled);
                this.columnEncoderResolution = new global::System.Data.DataColumn("EncoderResolution", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEncoderResolution);
                this.columnEncoderFPS = new global::System.Data.DataColumn("EncoderFPS", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEncoderFPS);
                this.columnEncoderBandwidth = new global::System.Data.DataColumn("EncoderBandwidth", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEncoderBandwidth);
                this.columnVideoWindowLeft = new global::System.Data.DataColumn("VideoWindowLeft", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVideoWindowLeft);
                this.columnVideoWindowTop = new global::System.Data.DataColumn("VideoWindowTop", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVideoWindowTop);
                this.columnVideoWindowWidth = new global::System.Data.DataColumn("VideoWindowWidth", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVideoWindowWidth);
                this.columnVideoWindowHeight = new global::System.Data.DataColumn("VideoWindowHeight", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVideoWindowHeight);
                this.columnIsVideoWindowMaximized = new global::System.Data.DataColumn("IsVideoWindowMaximized", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsVideoWindowMaximized);
                this.columnIsVideoWindowFullscreen = new global::System.Data.DataColumn("IsVideoWindowFullscreen", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsVideoWindowFullscreen);
                this.columnHotkeys = new global::System.Data.DataColumn("Hotkeys", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHotkeys);
                this.columnSyncWithOffice365 = new global::System.Data.DataColumn("SyncWithOffice365", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyncWithOffice365);
                this.columnOffice365Account = new global::System.Data.DataColumn("Office365Account", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOffice365Account);
                this.columnOffice365Secret = new global::System.Data.DataColumn("Office365Secret", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOffice365Secret);
                this.columnGoogleAccount = new global::System.Data.DataColumn("GoogleAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGoogleAccount);
                this.columnSyncWithGoogle = new global::System.Data.DataColumn("SyncWithGoogle", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyncWithGoogle);
                this.columnIsBusyLampFieldExpanded = new global::System.Data.DataColumn("IsBusyLampFieldExpanded", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsBusyLampFieldExpanded);
                this.columnSwitchboardWindowLeft = new global::System.Data.DataColumn("SwitchboardWindowLeft", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardWindowLeft);
                this.columnSwitchboardWindowTop = new global::System.Data.DataColumn("SwitchboardWindowTop", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardWindowTop);
                this.columnSwitchboardWindowWidth = new global::System.Data.DataColumn("SwitchboardWindowWidth", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardWindowWidth);
                this.columnSwitchboardWindowHeight = new global::System.Data.DataColumn("SwitchboardWindowHeight", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardWindowHeight);
                this.columnIsSwitchboardWindowMaximized = new global::System.Data.DataColumn("IsSwitchboardWindowMaximized", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSwitchboardWindowMaximized);
                this.columnDefaultDragAndDropTransferType = new global::System.Data.DataColumn("DefaultDragAndDropTransferType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultDragAndDropTransferType);
                this.columnActiveCallsCallerColumnWidth = new global::System.Data.DataColumn("ActiveCallsCallerColumnWidth", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveCallsCallerColumnWidth);
                this.columnActiveCallsCalleeColumnWidth = new global::System.Data.DataColumn("ActiveCallsCalleeColumnWidth", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveCallsCalleeColumnWidth);
                this.columnActiveCallsDurationColumnWidth = new global::System.Data.DataColumn("ActiveCallsDurationColumnWidth", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveCallsDurationColumnWidth);
                this.columnSwitchboardLayoutTop = new global::System.Data.DataColumn("SwitchboardLayoutTop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardLayoutTop);
                this.columnSwitchboardLayoutBottom = new global::System.Data.DataColumn("SwitchboardLayoutBottom", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardLayoutBottom);
                this.columnSwitchboardLayoutLeft = new global::System.Data.DataColumn("SwitchboardLayoutLeft", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardLayoutLeft);
                this.columnSwitchboardLayoutRight = new global::System.Data.DataColumn("SwitchboardLayoutRight", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardLayoutRight);
                this.columnIsCustomImageSet = new global::System.Data.DataColumn("IsCustomImageSet", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCustomImageSet);
                this.columnCustomImagePath = new global::System.Data.DataColumn("CustomImagePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomImagePath);
                this.columnStunServer.AllowDBNull = false;
                this.columnStunServer.DefaultValue = ((object)("stun.brivolia.com:3478"));
                this.columnLocalSipPort.AllowDBNull = false;
                this.columnLocalSipPort.DefaultValue = ((object)(0));
                this.columnEchoCancellation.AllowDBNull = false;
                this.columnEchoCancellation.DefaultValue = ((object)(true));
                this.columnVAD.AllowDBNull = false;
                this.columnVAD.DefaultValue = ((object)(false));
                this.columnMicGain.AllowDBNull = false;
                this.columnMicGain.DefaultValue = ((object)(4m));
                this.columnExpandPhoneBookPlus.AllowDBNull = false;
                this.columnExpandPhoneBookPlus.DefaultValue = ((object)("00"));
                this.columnLaunchExternalApplication.AllowDBNull = false;
                this.columnLaunchExternalApplication.DefaultValue = ((object)(false));
                this.columnLaunchApplicationExecutablePath.AllowDBNull = false;
                this.columnLaunchApplicationExecutablePath.DefaultValue = ((object)(""));
                this.columnLaunchApplicationParameters.AllowDBNull = false;
                this.columnLaunchApplicationParameters.DefaultValue = ((object)("%CallerNumber% %CallerDisplayName%"));
                this.columnLaunchApplicationNotifyWhen.AllowDBNull = false;
                this.columnLaunchApplicationNotifyWhen.DefaultValue = ((object)(0));
                this.columnOverrideDefaultLanguage.AllowDBNull = false;
                this.columnOverrideDefaultLanguage.DefaultValue = ((object)(false));
                this.columnPreferredLanguage.AllowDBNull = false;
                this.columnPreferredLanguage.DefaultValue = ((object)(""));
                this.columnMicrophoneDeviceGuid.AllowDBNull = false;
                this.columnMicrophoneDeviceGuid.DefaultValue = ((object)(""));
                this.columnSpeakerDeviceGuid.AllowDBNull = false;
                this.columnSpeakerDeviceGuid.DefaultValue = ((object)(""));
                this.columnRingingDeviceGuid.AllowDBNull = false;
                this.columnRingingDeviceGuid.DefaultValue = ((object)(""));
                this.columnEchoCancellationTailLenMs.AllowDBNull = false;
                this.columnEchoCancellationTailLenMs.DefaultValue = ((object)(500));
                this.columnApplicationTheme.AllowDBNull = false;
                this.columnApplicationTheme.DefaultValue = ((object)(3));
                this.columnMainWindowLeft.AllowDBNull = false;
                this.columnMainWindowLeft.DefaultValue = ((object)(0));
                this.columnMainWindowTop.AllowDBNull = false;
                this.columnMainWindowTop.DefaultValue = ((object)(0));
                this.columnIsPresenceWindowRequired.AllowDBNull = false;
                this.columnIsPresenceWindowRequired.DefaultValue = ((object)(true));
                this.columnStealFocusOnIncomingCall.AllowDBNull = false;
                this.columnStealFocusOnIncomingCall.DefaultValue = ((object)(false));
                this.columnCaptureDeviceGuid.AllowDBNull = false;
                this.columnCaptureDeviceGuid.DefaultValue = ((object)(""));
                this.columnIsVideoEnabled.AllowDBNull = false;
                this.columnIsVideoEnabled.DefaultValue = ((object)(true));
                this.columnEncoderResolution.AllowDBNull = false;
                this.columnEncoderResolution.DefaultValue = ((object)("640x480"));
                this.columnEncoderFPS.AllowDBNull = false;
                this.columnEncoderFPS.DefaultValue = ((object)(15));
                this.columnEncoderBandwidth.AllowDBNull = false;
                this.columnEncoderBandwidth.DefaultValue = ((object)(256000));
                this.columnVideoWindowLeft.AllowDBNull = false;
                this.columnVideoWindowLeft.DefaultValue = ((object)(0));
                this.columnVideoWindowTop.AllowDBNull = false;
                this.columnVideoWindowTop.DefaultValue = ((object)(0));
                this.columnVideoWindowWidth.AllowDBNull = false;
                this.columnVideoWindowWidth.DefaultValue = ((object)(0));
                this.columnVideoWindowHeight.AllowDBNull = false;
                this.columnVideoWindowHeight.DefaultValue = ((object)(0));
                this.columnIsVideoWindowMaximized.AllowDBNull = false;
                this.columnIsVideoWindowMaximized.DefaultValue = ((object)(false));
                this.columnIsVideoWindowFullscreen.AllowDBNull = false;
                this.columnIsVideoWindowFullscreen.DefaultValue = ((object)(false));
                this.columnHotkeys.DefaultValue = ((object)(""));
                this.columnSyncWithOffice365.AllowDBNull = false;
                this.columnSyncWithOffice365.DefaultValue = ((object)(false));
                this.columnOffice365Account.AllowDBNull = false;
                this.columnOffice365Account.DefaultValue = ((object)(""));
                this.columnOffice365Secret.AllowDBNull = false;
                this.columnOffice365Secret.DefaultValue = ((object)(""));
                this.columnGoogleAccount.AllowDBNull = false;
                this.columnGoogleAccount.DefaultValue = ((object)(""));
                this.columnSyncWithGoogle.AllowDBNull = false;
                this.columnSyncWithGoogle.DefaultValue = ((object)(false));
                this.columnIsBusyLampFieldExpanded.DefaultValue = ((object)(false));
                this.columnSwitchboardWindowLeft.AllowDBNull = false;
                this.columnSwitchboardWindowLeft.DefaultValue = ((object)(0));
                this.columnSwitchboardWindowTop.AllowDBNull = false;
                this.columnSwitchboardWindowTop.DefaultValue = ((object)(0));
                this.columnSwitchboardWindowWidth.AllowDBNull = false;
                this.columnSwitchboardWindowWidth.DefaultValue = ((object)(0));
                this.columnSwitchboardWindowHeight.AllowDBNull = false;
                this.columnSwitchboardWindowHeight.Caption = "SwitchboardWindowWidth";
                this.columnSwitchboardWindowHeight.DefaultValue = ((object)(0));
                this.columnIsSwitchboardWindowMaximized.AllowDBNull = false;
                this.columnIsSwitchboardWindowMaximized.Caption = "IsPresenceWindowMaximized";
                this.columnIsSwitchboardWindowMaximized.DefaultValue = ((object)(false));
                this.columnDefaultDragAndDropTransferType.AllowDBNull = false;
                this.columnDefaultDragAndDropTransferType.DefaultValue = ((object)("Blind"));
                this.columnActiveCallsCallerColumnWidth.AllowDBNull = false;
                this.columnActiveCallsCallerColumnWidth.DefaultValue = ((object)(150d));
                this.columnActiveCallsCalleeColumnWidth.AllowDBNull = false;
                this.columnActiveCallsCalleeColumnWidth.DefaultValue = ((object)(150d));
                this.columnActiveCallsDurationColumnWidth.AllowDBNull = false;
                this.columnActiveCallsDurationColumnWidth.DefaultValue = ((object)(60d));
                this.columnSwitchboardLayoutTop.AllowDBNull = false;
                this.columnSwitchboardLayoutTop.DefaultValue = ((object)(428d));
                this.columnSwitchboardLayoutBottom.AllowDBNull = false;
                this.columnSwitchboardLayoutBottom.DefaultValue = ((object)(1000d));
                this.columnSwitchboardLayoutLeft.DefaultValue = ((object)(1d));
                this.columnSwitchboardLayoutRight.DefaultValue = ((object)(1d));
                this.columnIsCustomImageSet.AllowDBNull = false;
                this.columnIsCustomImageSet.DefaultValue = ((object)(false));
                this.columnCustomImagePath.AllowDBNull = false;
                this.columnCustomImagePath.DefaultValue = ((object)(""));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ApplicationGlobalSettingsRow NewApplicationGlobalSettingsRow() {
                return ((ApplicationGlobalSettingsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApplicationGlobalSettingsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ApplicationGlobalSettingsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ApplicationGlobalSettingsRowChanged != null)) {
                    this.ApplicationGlobalSettingsRowChanged(this, new ApplicationGlobalSettingsRowChangeEvent(((ApplicationGlobalSettingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ApplicationGlobalSettingsRowChanging != null)) {
                    this.ApplicationGlobalSettingsRowChanging(this, new ApplicationGlobalSettingsRowChangeEvent(((ApplicationGlobalSettingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ApplicationGlobalSettingsRowDeleted != null)) {
                    this.ApplicationGlobalSettingsRowDeleted(this, new ApplicationGlobalSettingsRowChangeEvent(((ApplicationGlobalSettingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ApplicationGlobalSettingsRowDeleting != null)) {
                    this.ApplicationGlobalSettingsRowDeleting(this, new ApplicationGlobalSettingsRowChangeEvent(((ApplicationGlobalSettingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveApplicationGlobalSettingsRow(ApplicationGlobalSettingsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                AccountsData ds = new AccountsData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ApplicationGlobalSettingsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ProfileInfoDataTable : global::System.Data.TypedTableBase<ProfileInfoRow> {
            
            private global::System.Data.DataColumn columnIsActive;
            
            private global::System.Data.DataColumn columnID;
            
            private global::System.Data.DataColumn columnAuthByPassword;
            
            private global::System.Data.DataColumn columnAuthUser;
            
            private global::System.Data.DataColumn columnCodecs;
            
            private global::System.Data.DataColumn columnDisplayName;
            
            private global::System.Data.DataColumn columnMaxRegistrationTime;
            
            private global::System.Data.DataColumn columnProfileName;
            
            private global::System.Data.DataColumn columnSIPTransport;
            
            private global::System.Data.DataColumn columnStunAddr;
            
            private global::System.Data.DataColumn columnStunAttempts;
            
            private global::System.Data.DataColumn columnUser;
            
            private global::System.Data.DataColumn columnAuthPassword;
            
            private global::System.Data.DataColumn columnUseTunnel;
            
            private global::System.Data.DataColumn columnPBXPort;
            
            private global::System.Data.DataColumn columnProvisioningUrl;
            
            private global::System.Data.DataColumn columnUseProxy;
            
            private global::System.Data.DataColumn columnPBXVoiceMail;
            
            private global::System.Data.DataColumn columnPBXRemoteAddr;
            
            private global::System.Data.DataColumn columnTunnelPassword;
            
            private global::System.Data.DataColumn columnTunnelPort;
            
            private global::System.Data.DataColumn columnAutoProvisioning;
            
            private global::System.Data.DataColumn columnPBXAddr;
            
            private global::System.Data.DataColumn columnPBXVoiceMailPIN;
            
            private global::System.Data.DataColumn columnDtmfRFC;
            
            private global::System.Data.DataColumn columnDtmfInBand;
            
            private global::System.Data.DataColumn columnDtmfSipInfo;
            
            private global::System.Data.DataColumn columnUseStun;
            
            private global::System.Data.DataColumn columnRTPTransport;
            
            private global::System.Data.DataColumn columnProvisionedID;
            
            private global::System.Data.DataColumn columnMyPhonePort;
            
            private global::System.Data.DataColumn columnUseCTI;
            
            private global::System.Data.DataColumn columnStartUpScreen;
            
            private global::System.Data.DataColumn columnProxyAddr;
            
            private global::System.Data.DataColumn columnChatSoundFile;
            
            private global::System.Data.DataColumn columnChatBlockedExtensions;
            
            private global::System.Data.DataColumn columnUseChatStatusFromProfile;
            
            private global::System.Data.DataColumn columnPresenceColumnOrder;
            
            private global::System.Data.DataColumn columnMyPhoneLocalSSLAddr;
            
            private global::System.Data.DataColumn columnMyPhonePublicSSLAddr;
            
            private global::System.Data.DataColumn columnUseIntercomInMakeCall;
            
            private global::System.Data.DataColumn columnAutoAnswer;
            
            private global::System.Data.DataColumn columnUseInternationalDialingCode;
            
            private global::System.Data.DataColumn columnInternationalDialingCode;
            
            private global::System.Data.DataColumn columnVideoCodecs;
            
            private global::System.Data.DataColumn columnUseIdleStatus;
            
            private global::System.Data.DataColumn columnIdleStatusTime;
            
            private global::System.Data.DataColumn columnIdleStatus;
            
            private global::System.Data.DataColumn columnProvisioningUrlExternal;
            
            private global::System.Data.DataColumn columnMyPhoneSSLPort;
            
            private global::System.Data.DataColumn columnAutomaticallyOpenChatWindow;
            
            private global::System.Data.DataColumn columnCryptoVersion;
            
            private global::System.Data.DataColumn columnAuthPasswordEnc;
            
            private global::System.Data.DataColumn columnTunnelPasswordEnc;
            
            private global::System.Data.DataColumn columnSwitchboardMode;
            
            private global::System.Data.DataColumn columnShowUnregisteredExtensions;
            
            private global::System.Data.DataColumn columnPresenceLayoutOrientation;
            
            private global::System.Data.DataColumn columnPresenceViewMode;
            
            private global::System.Data.DataColumn columnActiveCallsFilter;
            
            private global::System.Data.DataColumn columnHiddenGroups;
            
            private global::System.Data.DataColumn columnHiddenWallboardQueues;
            
            private global::System.Data.DataColumn columnWallboardCustomMessage1;
            
            private global::System.Data.DataColumn columnWallboardCustomMessage2;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ProfileInfoDataTable() {
                this.TableName = "ProfileInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ProfileInfoDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected ProfileInfoDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsActiveColumn {
                get {
                    return this.columnIsActive;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AuthByPasswordColumn {
                get {
                    return this.columnAuthByPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AuthUserColumn {
                get {
                    return this.columnAuthUser;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CodecsColumn {
                get {
                    return this.columnCodecs;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DisplayNameColumn {
                get {
                    return this.columnDisplayName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MaxRegistrationTimeColumn {
                get {
                    return this.columnMaxRegistrationTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ProfileNameColumn {
                get {
                    return this.columnProfileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SIPTransportColumn {
                get {
                    return this.columnSIPTransport;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn StunAddrColumn {
                get {
                    return this.columnStunAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn StunAttemptsColumn {
                get {
                    return this.columnStunAttempts;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UserColumn {
                get {
                    return this.columnUser;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AuthPasswordColumn {
                get {
                    return this.columnAuthPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseTunnelColumn {
                get {
                    return this.columnUseTunnel;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PBXPortColumn {
                get {
                    return this.columnPBXPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ProvisioningUrlColumn {
                get {
                    return this.columnProvisioningUrl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseProxyColumn {
                get {
                    return this.columnUseProxy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PBXVoiceMailColumn {
                get {
                    return this.columnPBXVoiceMail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PBXRemoteAddrColumn {
                get {
                    return this.columnPBXRemoteAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TunnelPasswordColumn {
                get {
                    return this.columnTunnelPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TunnelPortColumn {
                get {
                    return this.columnTunnelPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AutoProvisioningColumn {
                get {
                    return this.columnAutoProvisioning;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PBXAddrColumn {
                get {
                    return this.columnPBXAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PBXVoiceMailPINColumn {
                get {
                    return this.columnPBXVoiceMailPIN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DtmfRFCColumn {
                get {
                    return this.columnDtmfRFC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DtmfInBandColumn {
                get {
                    return this.columnDtmfInBand;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DtmfSipInfoColumn {
                get {
                    return this.columnDtmfSipInfo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseStunColumn {
                get {
                    return this.columnUseStun;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RTPTransportColumn {
                get {
                    return this.columnRTPTransport;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ProvisionedIDColumn {
                get {
                    return this.columnProvisionedID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MyPhonePortColumn {
                get {
                    return this.columnMyPhonePort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseCTIColumn {
                get {
                    return this.columnUseCTI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn StartUpScreenColumn {
                get {
                    return this.columnStartUpScreen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ProxyAddrColumn {
                get {
                    return this.columnProxyAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ChatSoundFileColumn {
                get {
                    return this.columnChatSoundFile;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ChatBlockedExtensionsColumn {
                get {
                    return this.columnChatBlockedExtensions;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseChatStatusFromProfileColumn {
                get {
                    return this.columnUseChatStatusFromProfile;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PresenceColumnOrderColumn {
                get {
                    return this.columnPresenceColumnOrder;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MyPhoneLocalSSLAddrColumn {
                get {
                    return this.columnMyPhoneLocalSSLAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MyPhonePublicSSLAddrColumn {
                get {
                    return this.columnMyPhonePublicSSLAddr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseIntercomInMakeCallColumn {
                get {
                    return this.columnUseIntercomInMakeCall;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AutoAnswerColumn {
                get {
                    return this.columnAutoAnswer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseInternationalDialingCodeColumn {
                get {
                    return this.columnUseInternationalDialingCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn InternationalDialingCodeColumn {
                get {
                    return this.columnInternationalDialingCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VideoCodecsColumn {
                get {
                    return this.columnVideoCodecs;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn UseIdleStatusColumn {
                get {
                    return this.columnUseIdleStatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IdleStatusTimeColumn {
                get {
                    return this.columnIdleStatusTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IdleStatusColumn {
                get {
                    return this.columnIdleStatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ProvisioningUrlExternalColumn {
                get {
                    return this.columnProvisioningUrlExternal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MyPhoneSSLPortColumn {
                get {
                    return this.columnMyPhoneSSLPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AutomaticallyOpenChatWindowColumn {
                get {
                    return this.columnAutomaticallyOpenChatWindow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CryptoVersionColumn {
                get {
                    return this.columnCryptoVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn AuthPasswordEncColumn {
                get {
                    return this.columnAuthPasswordEnc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TunnelPasswordEncColumn {
                get {
                    return this.columnTunnelPasswordEnc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SwitchboardModeColumn {
                get {
                    return this.columnSwitchboardMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ShowUnregisteredExtensionsColumn {
                get {
                    return this.columnShowUnregisteredExtensions;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PresenceLayoutOrientationColumn {
                get {
                    return this.columnPresenceLayoutOrientation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PresenceViewModeColumn {
                get {
                    return this.columnPresenceViewMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ActiveCallsFilterColumn {
                get {
                    return this.columnActiveCallsFilter;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn HiddenGroupsColumn {
                get {
                    return this.columnHiddenGroups;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn HiddenWallboardQueuesColumn {
                get {
                    return this.columnHiddenWallboardQueues;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WallboardCustomMessage1Column {
                get {
                    return this.columnWallboardCustomMessage1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WallboardCustomMessage2Column {
                get {
                    return this.columnWallboardCustomMessage2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ProfileInfoRow this[int index] {
                get {
                    return ((ProfileInfoRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ProfileInfoRowChangeEventHandler ProfileInfoRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ProfileInfoRowChangeEventHandler ProfileInfoRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ProfileInfoRowChangeEventHandler ProfileInfoRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event ProfileInfoRowChangeEventHandler ProfileInfoRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddProfileInfoRow(ProfileInfoRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ProfileInfoDataTable cln = ((ProfileInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfileInfoDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnIsActive = base.Columns["IsActive"];
                this.columnID = base.Columns["ID"];
                this.columnAuthByPassword = base.Columns["AuthByPassword"];
                this.columnAuthUser = base.Columns["AuthUser"];
                this.columnCodecs = base.Columns["Codecs"];
                this.columnDisplayName = base.Columns["DisplayName"];
                this.columnMaxRegistrationTime = base.Columns["MaxRegistrationTime"];
                this.columnProfileName = base.Columns["ProfileName"];
                this.columnSIPTransport = base.Columns["SIPTransport"];
                this.columnStunAddr = base.Columns["StunAddr"];
                this.columnStunAttempts = base.Columns["StunAttempts"];
                this.columnUser = base.Columns["User"];
                this.columnAuthPassword = base.Columns["AuthPassword"];
                this.columnUseTunnel = base.Columns["UseTunnel"];
                this.columnPBXPort = base.Columns["PBXPort"];
                this.columnProvisioningUrl = base.Columns["ProvisioningUrl"];
                this.columnUseProxy = base.Columns["UseProxy"];
                this.columnPBXVoiceMail = base.Columns["PBXVoiceMail"];
                this.columnPBXRemoteAddr = base.Columns["PBXRemoteAddr"];
                this.columnTunnelPassword = base.Columns["TunnelPassword"];
                this.columnTunnelPort = base.Columns["TunnelPort"];
                this.columnAutoProvisioning = base.Columns["AutoProvisioning"];
                this.columnPBXAddr = base.Columns["PBXAddr"];
                this.columnPBXVoiceMailPIN = base.Columns["PBXVoiceMailPIN"];
                this.columnDtmfRFC = base.Columns["DtmfRFC"];
                this.columnDtmfInBand = base.Columns["DtmfInBand"];
                this.columnDtmfSipInfo = base.Columns["DtmfSipInfo"];
                this.columnUseStun = base.Columns["UseStun"];
                this.columnRTPTransport = base.Columns["RTPTransport"];
                this.columnProvisionedID = base.Columns["ProvisionedID"];
                this.columnMyPhonePort = base.Columns["MyPhonePort"];
                this.columnUseCTI = base.Columns["UseCTI"];
                this.columnStartUpScreen = base.Columns["StartUpScreen"];
                this.columnProxyAddr = base.Columns["ProxyAddr"];
                this.columnChatSoundFile = base.Columns["ChatSoundFile"];
                this.columnChatBlockedExtensions = base.Columns["ChatBlockedExtensions"];
                this.columnUseChatStatusFromProfile = base.Columns["UseChatStatusFromProfile"];
                this.columnPresenceColumnOrder = base.Columns["PresenceColumnOrder"];
                this.columnMyPhoneLocalSSLAddr = base.Columns["MyPhoneLocalSSLAddr"];
                this.columnMyPhonePublicSSLAddr = base.Columns["MyPhonePublicSSLAddr"];
                this.columnUseIntercomInMakeCall = base.Columns["UseIntercomInMakeCall"];
                this.columnAutoAnswer = base.Columns["AutoAnswer"];
                this.columnUseInternationalDialingCode = base.Columns["UseInternationalDialingCode"];
                this.columnInternationalDialingCode = base.Columns["InternationalDialingCode"];
                this.columnVideoCodecs = base.Columns["VideoCodecs"];
                this.columnUseIdleStatus = base.Columns["UseIdleStatus"];
                this.columnIdleStatusTime = base.Columns["IdleStatusTime"];
                this.columnIdleStatus = base.Columns["IdleStatus"];
                this.columnProvisioningUrlExternal = base.Columns["ProvisioningUrlExternal"];
                this.columnMyPhoneSSLPort = base.Columns["MyPhoneSSLPort"];
                this.columnAutomaticallyOpenChatWindow = base.Columns["AutomaticallyOpenChatWindow"];
                this.columnCryptoVersion = base.Columns["CryptoVersion"];
                this.columnAuthPasswordEnc = base.Columns["AuthPasswordEnc"];
                this.columnTunnelPasswordEnc = base.Columns["TunnelPasswordEnc"];
                this.columnSwitchboardMode = base.Columns["SwitchboardMode"];
                this.columnShowUnregisteredExtensions = base.Columns["ShowUnregisteredExtensions"];
                this.columnPresenceLayoutOrientation = base.Columns["PresenceLayoutOrientation"];
                this.columnPresenceViewMode = base.Columns["PresenceViewMode"];
                this.columnActiveCallsFilter = base.Columns["ActiveCallsFilter"];
                this.columnHiddenGroups = base.Columns["HiddenGroups"];
                this.columnHiddenWallboardQueues = base.Columns["HiddenWallboardQueues"];
                this.columnWallboardCustomMessage1 = base.Columns["WallboardCustomMessage1"];
                this.columnWallboardCustomMessage2 = base.Columns["WallboardCustomMessage2"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnIsActive = new global::System.Data.DataColumn("IsActive", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsActive);
                this.columnID = new global::System.Data.DataColumn("ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnAuthByPassword = new global::System.Data.DataColumn("AuthByPassword", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuthByPassword);
                this.columnAuthUser = new global::System.Data.DataColumn("AuthUser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuthUser);
                this.columnCodecs = new global::System.Data.DataColumn("Codecs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCodecs);
                this.columnDisplayName = new global::System.Data.DataColumn("DisplayName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayName);
                this.columnMaxRegistrationTime = new global::System.Data.DataColumn("MaxRegistrationTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxRegistrationTime);
                this.columnProfileName = new global::System.Data.DataColumn("ProfileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfileName);
                this.columnSIPTransport = new global::System.Data.DataColumn("SIPTransport", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIPTransport);
                this.columnStunAddr = new global::System.Data.DataColumn("StunAddr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStunAddr);
                this.columnStunAttempts = new global::System.Data.DataColumn("StunAttempts", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStunAttempts);
                this.columnUser = new global::System.Data.DataColumn("User", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUser);
                this.columnAuthPassword = new global::System.Data.DataColumn("AuthPassword", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuthPassword);
                this.columnUseTunnel = new global::System.Data.DataColumn("UseTunnel", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseTunnel);
                this.columnPBXPort = new global::System.Data.DataColumn("PBXPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPBXPort);
                this.columnProvisioningUrl = new global::System.Data.DataColumn("ProvisioningUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProvisioningUrl);
                this.columnUseProxy = new global::System.Data.DataColumn("UseProxy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseProxy);
                this.columnPBXVoiceMail = new global::System.Data.DataColumn("PBXVoiceMail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPBXVoiceMail);
                this.columnPBXRemoteAddr = new global::System.Data.DataColumn("PBXRemoteAddr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPBXRemoteAddr);
                this.columnTunnelPassword = new global::System.Data.DataColumn("TunnelPassword", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTunnelPassword);
                this.columnTunnelPort = new global::System.Data.DataColumn("TunnelPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTunnelPort);
                this.columnAutoProvisioning = new global::System.Data.DataColumn("AutoProvisioning", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoProvisioning);
                this.columnPBXAddr = new global::System.Data.DataColumn("PBXAddr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPBXAddr);
                this.columnPBXVoiceMailPIN = new global::System.Data.DataColumn("PBXVoiceMailPIN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPBXVoiceMailPIN);
                this.columnDtmfRFC = new global::System.Data.DataColumn("DtmfRFC", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDtmfRFC);
                this.columnDtmfInBand = new global::System.Data.DataColumn("DtmfInBand", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDtmfInBand);
                this.columnDtmfSipInfo = new global::System.Data.DataColumn("DtmfSipInfo", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDtmfSipInfo);
                this.columnUseStun = new global::System.Data.DataColumn("UseStun", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseStun);
                this.columnRTPTransport = new global::System.Data.DataColumn("RTPTransport", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRTPTransport);
                this.columnProvisionedID = new global::System.Data.DataColumn("ProvisionedID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProvisionedID);
                this.columnMyPhonePort = new global::System.Data.DataColumn("MyPhonePort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMyPhonePort);
                this.columnUseCTI = new global::System.Data.DataColumn("UseCTI", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseCTI);
                this.columnStartUpScreen = new global::System.Data.DataColumn("StartUpScreen", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartUpScreen);
                this.columnProxyAddr = new global::System.Data.DataColumn("ProxyAddr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProxyAddr);
                this.columnChatSoundFile = new global::System.Data.DataColumn("ChatSoundFile", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChatSoundFile);
                this.columnChatBlockedExtensions = new global::System.Data.DataColumn("ChatBlockedExtensions", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChatBlockedExtensions);
                this.columnUseChatStatusFromProfile = new global::System.Data.DataColumn("UseChatStatusFromProfile", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseChatStatusFromProfile);
                this.columnPresenceColumnOrder = new global::System.Data.DataColumn("PresenceColumnOrder", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresenceColumnOrder);
                this.columnMyPhoneLocalSSLAddr = new global::System.Data.DataColumn("MyPhoneLocalSSLAddr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMyPhoneLocalSSLAddr);
                this.columnMyPhonePublicSSLAddr = new global::System.Data.DataColumn("MyPhonePublicSSLAddr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMyPhonePublicSSLAddr);
                this.columnUseIntercomInMakeCall = new global::System.Data.DataColumn("UseIntercomInMakeCall", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseIntercomInMakeCall);
                this.columnAutoAnswer = new global::System.Data.DataColumn("AutoAnswer", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutoAnswer);
                this.columnUseInternationalDialingCode = new global::System.Data.DataColumn("UseInternationalDialingCode", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseInternationalDialingCode);
                this.columnInternationalDialingCode = new global::System.Data.DataColumn("InternationalDialingCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternationalDialingCode);
                this.columnVideoCodecs = new global::System.Data.DataColumn("VideoCodecs", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVideoCodecs);
                this.columnUseIdleStatus = new global::System.Data.DataColumn("UseIdleStatus", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseIdleStatus);
                this.columnIdleStatusTime = new global::System.Data.DataColumn("IdleStatusTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdleStatusTime);
                this.columnIdleStatus = new global::System.Data.DataColumn("IdleStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdleStatus);
                this.columnProvisioningUrlExternal = new global::System.Data.DataColumn("ProvisioningUrlExternal", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProvisioningUrlExternal);
                this.columnMyPhoneSSLPort = new global::System.Data.DataColumn("MyPhoneSSLPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMyPhoneSSLPort);
                this.columnAutomaticallyOpenChatWindow = new global::System.Data.DataColumn("AutomaticallyOpenChatWindow", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutomaticallyOpenChatWindow);
                this.columnCryptoVersion = new global::System.Data.DataColumn("CryptoVersion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCryptoVersion);
                this.columnAuthPasswordEnc = new global::System.Data.DataColumn("AuthPasswordEnc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuthPasswordEnc);
                this.columnTunnelPasswordEnc = new global::System.Data.DataColumn("TunnelPasswordEnc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTunnelPasswordEnc);
                this.columnSwitchboardMode = new global::System.Data.DataColumn("SwitchboardMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSwitchboardMode);
                this.columnShowUnregisteredExtensions = new global::System.Data.DataColumn("ShowUnregisteredExtensions", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShowUnregisteredExtensions);
                this.columnPresenceLayoutOrientation = new global::System.Data.DataColumn("PresenceLayoutOrientation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresenceLayoutOrientation);
                this.columnPresenceViewMode = new global::System.Data.DataColumn("PresenceViewMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresenceViewMode);
                this.columnActiveCallsFilter = new global::System.Data.DataColumn("ActiveCallsFilter", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveCallsFilter);
                this.columnHiddenGroups = new global::System.Data.DataColumn("HiddenGroups", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHiddenGroups);
                this.columnHiddenWallboardQueues = new global::System.Data.DataColumn("HiddenWallboardQueues", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHiddenWallboardQueues);
                this.columnWallboardCustomMessage1 = new global::System.Data.DataColumn("WallboardCustomMessage1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWallboardCustomMessage1);
                this.columnWallboardCustomMessage2 = new global::System.Data.DataColumn("WallboardCustomMessage2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWallboardCustomMessage2);
                this.columnIsActive.AllowDBNull = false;
                this.columnIsActive.DefaultValue = ((object)(false));
                this.columnID.AllowDBNull = false;
                this.columnID.DefaultValue = ((object)(""));
                this.columnAuthByPassword.AllowDBNull = false;
                this.columnAuthByPassword.DefaultValue = ((object)(false));
                this.columnAuthUser.AllowDBNull = false;
                this.columnAuthUser.DefaultValue = ((object)(""));
                this.columnCodecs.AllowDBNull = false;
                this.columnCodecs.DefaultValue = ((object)(""));
                this.columnDisplayName.AllowDBNull = false;
                this.columnDisplayName.DefaultValue = ((object)(""));
                this.columnMaxRegistrationTime.AllowDBNull = false;
                this.columnMaxRegistrationTime.DefaultValue = ((object)(120));
                this.columnProfileName.AllowDBNull = false;
                this.columnProfileName.DefaultValue = ((object)(""));
                this.columnSIPTransport.AllowDBNull = false;
                this.columnSIPTransport.DefaultValue = ((object)(0));
                this.columnStunAddr.AllowDBNull = false;
                this.columnStunAddr.DefaultValue = ((object)(""));
                this.columnStunAttempts.AllowDBNull = false;
                this.columnStunAttempts.DefaultValue = ((object)(0));
                this.columnUser.AllowDBNull = false;
                this.columnUser.DefaultValue = ((object)(""));
                this.columnAuthPassword.AllowDBNull = false;
                this.columnAuthPassword.DefaultValue = ((object)(""));
                this.columnUseTunnel.AllowDBNull = false;
                this.columnUseTunnel.DefaultValue = ((object)(false));
                this.columnPBXPort.AllowDBNull = false;
                this.columnPBXPort.DefaultValue = ((object)(5060));
                this.columnProvisioningUrl.AllowDBNull = false;
                this.columnProvisioningUrl.DefaultValue = ((object)(""));
                this.columnUseProxy.AllowDBNull = false;
                this.columnUseProxy.DefaultValue = ((object)(false));
                this.columnPBXVoiceMail.AllowDBNull = false;
                this.columnPBXVoiceMail.DefaultValue = ((object)(""));
                this.columnPBXRemoteAddr.AllowDBNull = false;
                this.columnPBXRemoteAddr.DefaultValue = ((object)(""));
                this.columnTunnelPassword.AllowDBNull = false;
                this.columnTunnelPassword.DefaultValue = ((object)(""));
                this.columnTunnelPort.AllowDBNull = false;
                this.columnTunnelPort.DefaultValue = ((object)(5090));
                this.columnAutoProvisioning.AllowDBNull = false;
                this.columnAutoProvisioning.DefaultValue = ((object)(false));
                this.columnPBXAddr.AllowDBNull = false;
                this.columnPBXAddr.DefaultValue = ((object)(""));
                this.columnPBXVoiceMailPIN.AllowDBNull = false;
                this.columnPBXVoiceMailPIN.DefaultValue = ((object)(""));
                this.columnDtmfRFC.AllowDBNull = false;
                this.columnDtmfRFC.DefaultValue = ((object)(true));
                this.columnDtmfInBand.AllowDBNull = false;
                this.columnDtmfInBand.DefaultValue = ((object)(false));
                this.columnDtmfSipInfo.AllowDBNull = false;
                this.columnDtmfSipInfo.DefaultValue = ((object)(false));
                this.columnUseStun.AllowDBNull = false;
                this.columnUseStun.DefaultValue = ((object)(false));
                this.columnRTPTransport.AllowDBNull = false;
                this.columnRTPTransport.DefaultValue = ((object)(0));
                this.columnProvisionedID.AllowDBNull = false;
                this.columnProvisionedID.DefaultValue = ((object)(""));
                this.columnMyPhonePort.AllowDBNull = false;
                this.columnMyPhonePort.DefaultValue = ((object)(5000));
                this.columnUseCTI.AllowDBNull = false;
                this.columnUseCTI.DefaultValue = ((object)(false));
                this.columnStartUpScreen.AllowDBNull = false;
                this.columnStartUpScreen.DefaultValue = ((object)(0));
                this.columnProxyAddr.AllowDBNull = false;
                this.columnProxyAddr.DefaultValue = ((object)(""));
                this.columnChatSoundFile.AllowDBNull = false;
                this.columnChatSoundFile.DefaultValue = ((object)(""));
                this.columnChatBlockedExtensions.AllowDBNull = false;
                this.columnChatBlockedExtensions.DefaultValue = ((object)(""));
                this.columnUseChatStatusFromProfile.AllowDBNull = false;
                this.columnUseChatStatusFromProfile.DefaultValue = ((object)(false));
                this.columnPresenceColumnOrder.AllowDBNull = false;
                this.columnPresenceColumnOrder.DefaultValue = ((object)(0));
                this.columnMyPhoneLocalSSLAddr.AllowDBNull = false;
                this.columnMyPhoneLocalSSLAddr.DefaultValue = ((object)(""));
                this.columnMyPhonePublicSSLAddr.AllowDBNull = false;
                this.columnMyPhonePublicSSLAddr.DefaultValue = ((object)(""));
                this.columnUseIntercomInMakeCall.AllowDBNull = false;
                this.columnUseIntercomInMakeCall.DefaultValue = ((object)(false));
                this.columnAutoAnswer.AllowDBNull = false;
                this.columnAutoAnswer.DefaultValue = ((object)(false));
                this.columnUseInternationalDialingCode.AllowDBNull = false;
                this.columnUseInternationalDialingCode.DefaultValue = ((object)(false));
                this.columnInternationalDialingCode.AllowDBNull = false;
                this.columnInternationalDialingCode.DefaultValue = ((object)("00"));
                this.columnVideoCodecs.AllowDBNull = false;
                this.columnVideoCodecs.DefaultValue = ((object)(""));
                this.columnUseIdleStatus.AllowDBNull = false;
                this.columnUseIdleStatus.DefaultValue = ((object)(false));
                this.columnIdleStatusTime.AllowDBNull = false;
                this.columnIdleStatusTime.DefaultValue = ((object)(600));
                this.columnIdleStatus.AllowDBNull = false;
                this.columnIdleStatus.DefaultValue = ((object)(""));
                this.columnProvisioningUrlExternal.AllowDBNull = false;
                this.columnProvisioningUrlExternal.DefaultValue = ((object)(""));
                this.columnMyPhoneSSLPort.AllowDBNull = false;
                this.columnMyPhoneSSLPort.DefaultValue = ((object)(5001));
                this.columnAutomaticallyOpenChatWindow.AllowDBNull = false;
                this.columnAutomaticallyOpenChatWindow.DefaultValue = ((object)(true));
                this.columnCryptoVersion.AllowDBNull = false;
                this.columnCryptoVersion.DefaultValue = ((object)(0));
                this.columnAuthPasswordEnc.AllowDBNull = false;
                this.columnAuthPasswordEnc.DefaultValue = ((object)(""));
                this.columnTunnelPasswordEnc.AllowDBNull = false;
                this.columnTunnelPasswordEnc.DefaultValue = ((object)(""));
                this.columnSwitchboardMode.AllowDBNull = false;
                this.columnSwitchboardMode.DefaultValue = ((object)(""));
                this.columnShowUnregisteredExtensions.AllowDBNull = false;
                this.columnShowUnregisteredExtensions.DefaultValue = ((object)(false));
                this.columnPresenceLayoutOrientation.AllowDBNull = false;
                this.columnPresenceLayoutOrientation.DefaultValue = ((object)(""));
                this.columnPresenceViewMode.AllowDBNull = false;
                this.columnPresenceViewMode.DefaultValue = ((object)(""));
                this.columnActiveCallsFilter.AllowDBNull = false;
                this.columnActiveCallsFilter.DefaultValue = ((object)(0));
                this.columnHiddenGroups.AllowDBNull = false;
                this.columnHiddenGroups.DefaultValue = ((object)(""));
                this.columnHiddenWallboardQueues.AllowDBNull = false;
                this.columnHiddenWallboardQueues.DefaultValue = ((object)(""));
                this.columnWallboardCustomMessage1.AllowDBNull = false;
                this.columnWallboardCustomMessage1.DefaultValue = ((object)(""));
                this.columnWallboardCustomMessage2.AllowDBNull = false;
                this.columnWallboardCustomMessage2.DefaultValue = ((object)(""));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ProfileInfoRow NewProfileInfoRow() {
                return ((ProfileInfoRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfileInfoRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ProfileInfoRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProfileInfoRowChanged != null)) {
                    this.ProfileInfoRowChanged(this, new ProfileInfoRowChangeEvent(((ProfileInfoRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProfileInfoRowChanging != null)) {
                    this.ProfileInfoRowChanging(this, new ProfileInfoRowChangeEvent(((ProfileInfoRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProfileInfoRowDeleted != null)) {
                    this.ProfileInfoRowDeleted(this, new ProfileInfoRowChangeEvent(((ProfileInfoRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProfileInfoRowDeleting != null)) {
                    this.ProfileInfoRowDeleting(this, new ProfileInfoRowChangeEvent(((ProfileInfoRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveProfileInfoRow(ProfileInfoRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ApplicationGlobalSettingsRow : global::System.Data.DataRow {
            
            private ApplicationGlobalSettingsDataTable tableApplicationGlobalSettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ApplicationGlobalSettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApplicationGlobalSettings = ((ApplicationGlobalSettingsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string StunServer {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.StunServerColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.StunServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int LocalSipPort {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.LocalSipPortColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.LocalSipPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool EchoCancellation {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.EchoCancellationColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.EchoCancellationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool VAD {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.VADColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.VADColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal MicGain {
                get {
                    return ((decimal)(this[this.tableApplicationGlobalSettings.MicGainColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.MicGainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ExpandPhoneBookPlus {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.ExpandPhoneBookPlusColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.ExpandPhoneBookPlusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool LaunchExternalApplication {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.LaunchExternalApplicationColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.LaunchExternalApplicationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LaunchApplicationExecutablePath {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.LaunchApplicationExecutablePathColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.LaunchApplicationExecutablePathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LaunchApplicationParameters {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.LaunchApplicationParametersColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.LaunchApplicationParametersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int LaunchApplicationNotifyWhen {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.LaunchApplicationNotifyWhenColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.LaunchApplicationNotifyWhenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool OverrideDefaultLanguage {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.OverrideDefaultLanguageColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.OverrideDefaultLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PreferredLanguage {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.PreferredLanguageColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.PreferredLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string MicrophoneDeviceGuid {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.MicrophoneDeviceGuidColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.MicrophoneDeviceGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SpeakerDeviceGuid {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.SpeakerDeviceGuidColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SpeakerDeviceGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string RingingDeviceGuid {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.RingingDeviceGuidColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.RingingDeviceGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int EchoCancellationTailLenMs {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.EchoCancellationTailLenMsColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.EchoCancellationTailLenMsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ApplicationTheme {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.ApplicationThemeColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.ApplicationThemeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MainWindowLeft {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.MainWindowLeftColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.MainWindowLeftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MainWindowTop {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.MainWindowTopColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.MainWindowTopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsPresenceWindowRequired {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.IsPresenceWindowRequiredColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsPresenceWindowRequiredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool StealFocusOnIncomingCall {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.StealFocusOnIncomingCallColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.StealFocusOnIncomingCallColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string CaptureDeviceGuid {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.CaptureDeviceGuidColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.CaptureDeviceGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVideoEnabled {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.IsVideoEnabledColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsVideoEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string EncoderResolution {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.EncoderResolutionColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.EncoderResolutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int EncoderFPS {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.EncoderFPSColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.EncoderFPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int EncoderBandwidth {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.EncoderBandwidthColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.EncoderBandwidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int VideoWindowLeft {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.VideoWindowLeftColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.VideoWindowLeftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int VideoWindowTop {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.VideoWindowTopColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.VideoWindowTopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int VideoWindowWidth {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.VideoWindowWidthColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.VideoWindowWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int VideoWindowHeight {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.VideoWindowHeightColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.VideoWindowHeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVideoWindowMaximized {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.IsVideoWindowMaximizedColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsVideoWindowMaximizedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVideoWindowFullscreen {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.IsVideoWindowFullscreenColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsVideoWindowFullscreenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string Hotkeys {
                get {
                    try {
                        return ((string)(this[this.tableApplicationGlobalSettings.HotkeysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Hotkeys\' in table \'ApplicationGlobalSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationGlobalSettings.HotkeysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool SyncWithOffice365 {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.SyncWithOffice365Column]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SyncWithOffice365Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string Office365Account {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.Office365AccountColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.Office365AccountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string Office365Secret {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.Office365SecretColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.Office365SecretColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string GoogleAccount {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.GoogleAccountColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.GoogleAccountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool SyncWithGoogle {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.SyncWithGoogleColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SyncWithGoogleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsBusyLampFieldExpanded {
                get {
                    try {
                        return ((bool)(this[this.tableApplicationGlobalSettings.IsBusyLampFieldExpandedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsBusyLampFieldExpanded\' in table \'ApplicationGlobalSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsBusyLampFieldExpandedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SwitchboardWindowLeft {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.SwitchboardWindowLeftColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardWindowLeftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SwitchboardWindowTop {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.SwitchboardWindowTopColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardWindowTopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SwitchboardWindowWidth {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.SwitchboardWindowWidthColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardWindowWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SwitchboardWindowHeight {
                get {
                    return ((int)(this[this.tableApplicationGlobalSettings.SwitchboardWindowHeightColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardWindowHeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsSwitchboardWindowMaximized {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.IsSwitchboardWindowMaximizedColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsSwitchboardWindowMaximizedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DefaultDragAndDropTransferType {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.DefaultDragAndDropTransferTypeColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.DefaultDragAndDropTransferTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double ActiveCallsCallerColumnWidth {
                get {
                    return ((double)(this[this.tableApplicationGlobalSettings.ActiveCallsCallerColumnWidthColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.ActiveCallsCallerColumnWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double ActiveCallsCalleeColumnWidth {
                get {
                    return ((double)(this[this.tableApplicationGlobalSettings.ActiveCallsCalleeColumnWidthColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.ActiveCallsCalleeColumnWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double ActiveCallsDurationColumnWidth {
                get {
                    return ((double)(this[this.tableApplicationGlobalSettings.ActiveCallsDurationColumnWidthColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.ActiveCallsDurationColumnWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double SwitchboardLayoutTop {
                get {
                    return ((double)(this[this.tableApplicationGlobalSettings.SwitchboardLayoutTopColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardLayoutTopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double SwitchboardLayoutBottom {
                get {
                    return ((double)(this[this.tableApplicationGlobalSettings.SwitchboardLayoutBottomColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardLayoutBottomColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double SwitchboardLayoutLeft {
                get {
                    try {
                        return ((double)(this[this.tableApplicationGlobalSettings.SwitchboardLayoutLeftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SwitchboardLayoutLeft\' in table \'ApplicationGlobalSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardLayoutLeftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public double SwitchboardLayoutRight {
                get {
                    try {
                        return ((double)(this[this.tableApplicationGlobalSettings.SwitchboardLayoutRightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SwitchboardLayoutRight\' in table \'ApplicationGlobalSettings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationGlobalSettings.SwitchboardLayoutRightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsCustomImageSet {
                get {
                    return ((bool)(this[this.tableApplicationGlobalSettings.IsCustomImageSetColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.IsCustomImageSetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string CustomImagePath {
                get {
                    return ((string)(this[this.tableApplicationGlobalSettings.CustomImagePathColumn]));
                }
                set {
                    this[this.tableApplicationGlobalSettings.CustomImagePathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsHotkeysNull() {
                return this.IsNull(this.tableApplicationGlobalSettings.HotkeysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetHotkeysNull() {
                this[this.tableApplicationGlobalSettings.HotkeysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsIsBusyLampFieldExpandedNull() {
                return this.IsNull(this.tableApplicationGlobalSettings.IsBusyLampFieldExpandedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetIsBusyLampFieldExpandedNull() {
                this[this.tableApplicationGlobalSettings.IsBusyLampFieldExpandedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsSwitchboardLayoutLeftNull() {
                return this.IsNull(this.tableApplicationGlobalSettings.SwitchboardLayoutLeftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetSwitchboardLayoutLeftNull() {
                this[this.tableApplicationGlobalSettings.SwitchboardLayoutLeftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsSwitchboardLayoutRightNull() {
                return this.IsNull(this.tableApplicationGlobalSettings.SwitchboardLayoutRightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void SetSwitchboardLayoutRightNull() {
                this[this.tableApplicationGlobalSettings.SwitchboardLayoutRightColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProfileInfoRow : global::System.Data.DataRow {
            
            private ProfileInfoDataTable tableProfileInfo;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ProfileInfoRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfileInfo = ((ProfileInfoDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsActive {
                get {
                    return ((bool)(this[this.tableProfileInfo.IsActiveColumn]));
                }
                set {
                    this[this.tableProfileInfo.IsActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ID {
                get {
                    return ((string)(this[this.tableProfileInfo.IDColumn]));
                }
                set {
                    this[this.tableProfileInfo.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool AuthByPassword {
                get {
                    return ((bool)(this[this.tableProfileInfo.AuthByPasswordColumn]));
                }
                set {
                    this[this.tableProfileInfo.AuthByPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string AuthUser {
                get {
                    return ((string)(this[this.tableProfileInfo.AuthUserColumn]));
                }
                set {
                    this[this.tableProfileInfo.AuthUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string Codecs {
                get {
                    return ((string)(this[this.tableProfileInfo.CodecsColumn]));
                }
                set {
                    this[this.tableProfileInfo.CodecsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DisplayName {
                get {
                    return ((string)(this[this.tableProfileInfo.DisplayNameColumn]));
                }
                set {
                    this[this.tableProfileInfo.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MaxRegistrationTime {
                get {
                    return ((int)(this[this.tableProfileInfo.MaxRegistrationTimeColumn]));
                }
                set {
                    this[this.tableProfileInfo.MaxRegistrationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ProfileName {
                get {
                    return ((string)(this[this.tableProfileInfo.ProfileNameColumn]));
                }
                set {
                    this[this.tableProfileInfo.ProfileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SIPTransport {
                get {
                    return ((int)(this[this.tableProfileInfo.SIPTransportColumn]));
                }
                set {
                    this[this.tableProfileInfo.SIPTransportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string StunAddr {
                get {
                    return ((string)(this[this.tableProfileInfo.StunAddrColumn]));
                }
                set {
                    this[this.tableProfileInfo.StunAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int StunAttempts {
                get {
                    return ((int)(this[this.tableProfileInfo.StunAttemptsColumn]));
                }
                set {
                    this[this.tableProfileInfo.StunAttemptsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string User {
                get {
                    return ((string)(this[this.tableProfileInfo.UserColumn]));
                }
                set {
                    this[this.tableProfileInfo.UserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string AuthPassword {
                get {
                    return ((string)(this[this.tableProfileInfo.AuthPasswordColumn]));
                }
                set {
                    this[this.tableProfileInfo.AuthPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseTunnel {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseTunnelColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseTunnelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int PBXPort {
                get {
                    return ((int)(this[this.tableProfileInfo.PBXPortColumn]));
                }
                set {
                    this[this.tableProfileInfo.PBXPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ProvisioningUrl {
                get {
                    return ((string)(this[this.tableProfileInfo.ProvisioningUrlColumn]));
                }
                set {
                    this[this.tableProfileInfo.ProvisioningUrlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseProxy {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseProxyColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseProxyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PBXVoiceMail {
                get {
                    return ((string)(this[this.tableProfileInfo.PBXVoiceMailColumn]));
                }
                set {
                    this[this.tableProfileInfo.PBXVoiceMailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PBXRemoteAddr {
                get {
                    return ((string)(this[this.tableProfileInfo.PBXRemoteAddrColumn]));
                }
                set {
                    this[this.tableProfileInfo.PBXRemoteAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string TunnelPassword {
                get {
                    return ((string)(this[this.tableProfileInfo.TunnelPasswordColumn]));
                }
                set {
                    this[this.tableProfileInfo.TunnelPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int TunnelPort {
                get {
                    return ((int)(this[this.tableProfileInfo.TunnelPortColumn]));
                }
                set {
                    this[this.tableProfileInfo.TunnelPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool AutoProvisioning {
                get {
                    return ((bool)(this[this.tableProfileInfo.AutoProvisioningColumn]));
                }
                set {
                    this[this.tableProfileInfo.AutoProvisioningColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PBXAddr {
                get {
                    return ((string)(this[this.tableProfileInfo.PBXAddrColumn]));
                }
                set {
                    this[this.tableProfileInfo.PBXAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PBXVoiceMailPIN {
                get {
                    return ((string)(this[this.tableProfileInfo.PBXVoiceMailPINColumn]));
                }
                set {
                    this[this.tableProfileInfo.PBXVoiceMailPINColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool DtmfRFC {
                get {
                    return ((bool)(this[this.tableProfileInfo.DtmfRFCColumn]));
                }
                set {
                    this[this.tableProfileInfo.DtmfRFCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool DtmfInBand {
                get {
                    return ((bool)(this[this.tableProfileInfo.DtmfInBandColumn]));
                }
                set {
                    this[this.tableProfileInfo.DtmfInBandColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool DtmfSipInfo {
                get {
                    return ((bool)(this[this.tableProfileInfo.DtmfSipInfoColumn]));
                }
                set {
                    this[this.tableProfileInfo.DtmfSipInfoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseStun {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseStunColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseStunColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int RTPTransport {
                get {
                    return ((int)(this[this.tableProfileInfo.RTPTransportColumn]));
                }
                set {
                    this[this.tableProfileInfo.RTPTransportColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ProvisionedID {
                get {
                    return ((string)(this[this.tableProfileInfo.ProvisionedIDColumn]));
                }
                set {
                    this[this.tableProfileInfo.ProvisionedIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MyPhonePort {
                get {
                    return ((int)(this[this.tableProfileInfo.MyPhonePortColumn]));
                }
                set {
                    this[this.tableProfileInfo.MyPhonePortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseCTI {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseCTIColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseCTIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int StartUpScreen {
                get {
                    return ((int)(this[this.tableProfileInfo.StartUpScreenColumn]));
                }
                set {
                    this[this.tableProfileInfo.StartUpScreenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ProxyAddr {
                get {
                    return ((string)(this[this.tableProfileInfo.ProxyAddrColumn]));
                }
                set {
                    this[this.tableProfileInfo.ProxyAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ChatSoundFile {
                get {
                    return ((string)(this[this.tableProfileInfo.ChatSoundFileColumn]));
                }
                set {
                    this[this.tableProfileInfo.ChatSoundFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ChatBlockedExtensions {
                get {
                    return ((string)(this[this.tableProfileInfo.ChatBlockedExtensionsColumn]));
                }
                set {
                    this[this.tableProfileInfo.ChatBlockedExtensionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseChatStatusFromProfile {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseChatStatusFromProfileColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseChatStatusFromProfileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int PresenceColumnOrder {
                get {
                    return ((int)(this[this.tableProfileInfo.PresenceColumnOrderColumn]));
                }
                set {
                    this[this.tableProfileInfo.PresenceColumnOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string MyPhoneLocalSSLAddr {
                get {
                    return ((string)(this[this.tableProfileInfo.MyPhoneLocalSSLAddrColumn]));
                }
                set {
                    this[this.tableProfileInfo.MyPhoneLocalSSLAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string MyPhonePublicSSLAddr {
                get {
                    return ((string)(this[this.tableProfileInfo.MyPhonePublicSSLAddrColumn]));
                }
                set {
                    this[this.tableProfileInfo.MyPhonePublicSSLAddrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseIntercomInMakeCall {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseIntercomInMakeCallColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseIntercomInMakeCallColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool AutoAnswer {
                get {
                    return ((bool)(this[this.tableProfileInfo.AutoAnswerColumn]));
                }
                set {
                    this[this.tableProfileInfo.AutoAnswerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseInternationalDialingCode {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseInternationalDialingCodeColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseInternationalDialingCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string InternationalDialingCode {
                get {
                    return ((string)(this[this.tableProfileInfo.InternationalDialingCodeColumn]));
                }
                set {
                    this[this.tableProfileInfo.InternationalDialingCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string VideoCodecs {
                get {
                    return ((string)(this[this.tableProfileInfo.VideoCodecsColumn]));
                }
                set {
                    this[this.tableProfileInfo.VideoCodecsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool UseIdleStatus {
                get {
                    return ((bool)(this[this.tableProfileInfo.UseIdleStatusColumn]));
                }
                set {
                    this[this.tableProfileInfo.UseIdleStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int IdleStatusTime {
                get {
                    return ((int)(this[this.tableProfileInfo.IdleStatusTimeColumn]));
                }
                set {
                    this[this.tableProfileInfo.IdleStatusTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string IdleStatus {
                get {
                    return ((string)(this[this.tableProfileInfo.IdleStatusColumn]));
                }
                set {
                    this[this.tableProfileInfo.IdleStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ProvisioningUrlExternal {
                get {
                    return ((string)(this[this.tableProfileInfo.ProvisioningUrlExternalColumn]));
                }
                set {
                    this[this.tableProfileInfo.ProvisioningUrlExternalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MyPhoneSSLPort {
                get {
                    return ((int)(this[this.tableProfileInfo.MyPhoneSSLPortColumn]));
                }
                set {
                    this[this.tableProfileInfo.MyPhoneSSLPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool AutomaticallyOpenChatWindow {
                get {
                    return ((bool)(this[this.tableProfileInfo.AutomaticallyOpenChatWindowColumn]));
                }
                set {
                    this[this.tableProfileInfo.AutomaticallyOpenChatWindowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int CryptoVersion {
                get {
                    return ((int)(this[this.tableProfileInfo.CryptoVersionColumn]));
                }
                set {
                    this[this.tableProfileInfo.CryptoVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string AuthPasswordEnc {
                get {
                    return ((string)(this[this.tableProfileInfo.AuthPasswordEncColumn]));
                }
                set {
                    this[this.tableProfileInfo.AuthPasswordEncColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string TunnelPasswordEnc {
                get {
                    return ((string)(this[this.tableProfileInfo.TunnelPasswordEncColumn]));
                }
                set {
                    this[this.tableProfileInfo.TunnelPasswordEncColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SwitchboardMode {
                get {
                    return ((string)(this[this.tableProfileInfo.SwitchboardModeColumn]));
                }
                set {
                    this[this.tableProfileInfo.SwitchboardModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ShowUnregisteredExtensions {
                get {
                    return ((bool)(this[this.tableProfileInfo.ShowUnregisteredExtensionsColumn]));
                }
                set {
                    this[this.tableProfileInfo.ShowUnregisteredExtensionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PresenceLayoutOrientation {
                get {
                    return ((string)(this[this.tableProfileInfo.PresenceLayoutOrientationColumn]));
                }
                set {
                    this[this.tableProfileInfo.PresenceLayoutOrientationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PresenceViewMode {
                get {
                    return ((string)(this[this.tableProfileInfo.PresenceViewModeColumn]));
                }
                set {
                    this[this.tableProfileInfo.PresenceViewModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ActiveCallsFilter {
                get {
                    return ((int)(this[this.tableProfileInfo.ActiveCallsFilterColumn]));
                }
                set {
                    this[this.tableProfileInfo.ActiveCallsFilterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string HiddenGroups {
                get {
                    return ((string)(this[this.tableProfileInfo.HiddenGroupsColumn]));
                }
                set {
                    this[this.tableProfileInfo.HiddenGroupsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string HiddenWallboardQueues {
                get {
                    return ((string)(this[this.tableProfileInfo.HiddenWallboardQueuesColumn]));
                }
                set {
                    this[this.tableProfileInfo.HiddenWallboardQueuesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string WallboardCustomMessage1 {
                get {
                    return ((string)(this[this.tableProfileInfo.WallboardCustomMessage1Column]));
                }
                set {
                    this[this.tableProfileInfo.WallboardCustomMessage1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string WallboardCustomMessage2 {
                get {
                    return ((string)(this[this.tableProfileInfo.WallboardCustomMessage2Column]));
                }
                set {
                    this[this.tableProfileInfo.WallboardCustomMessage2Column] = value;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ApplicationGlobalSettingsRowChangeEvent : global::System.EventArgs {
            
            private ApplicationGlobalSettingsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ApplicationGlobalSettingsRowChangeEvent(ApplicationGlobalSettingsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ApplicationGlobalSettingsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ProfileInfoRowChangeEvent : global::System.EventArgs {
            
            private ProfileInfoRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ProfileInfoRowChangeEvent(ProfileInfoRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ProfileInfoRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
#pragma warning restore 1591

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
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ApplicationGlobalSettingsDataTable : global::System.Data.TypedTableBase<ApplicationGlobalSettingsRow> {
            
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
        }
    }
}
#pragma warning restore 1591

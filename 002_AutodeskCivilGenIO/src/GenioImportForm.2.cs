using System;
using System.Globalization;

using Autodesk.CVE.Data.GenIO;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Handles importing a GenIO file to a new drawing.
    /// </summary>
    public partial class GenioImportForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets every caption from localized resources. The model and element column keys are
        /// reused for the event list headers.
        /// </summary>
        private void LocalizeUI()
        {
            Text = Localizer.GetString("SUIFormCaption");
            tpOptions.Text = Localizer.GetString("SUITabOptions");
            tpSelection.Text = Localizer.GetString("SUITabSelection");
            tsbOpen.Text = Localizer.GetString("SUIButtonOpen");
            btnImport.Text = Localizer.GetString("SUIButtonImport");
            btnCancel.Text = Localizer.GetString("SUIButtonClose");
            btnHelp.Text = Localizer.GetString("SUIButtonHelp");
            btnReset.Text = Localizer.GetString("SUIButtonReset");
            tsbSelectElementsByType.Text = Localizer.GetString("SUIButtonSelectElementsByType");
            tsbDeselectElementsByType.Text = Localizer.GetString("SUIButtonDeselectElementsByType");
            tsbSelectElementsByMask.Text = Localizer.GetString("SUIButtonSelectElementsByMask");
            tsbDeselectElementsByMask.Text = Localizer.GetString("SUIButtonDeselectElementsByMask");
            tsbHideBadElements.Text = Localizer.GetString("SUIButtonHideBadElements");
            tsbHideBadModels.Text = Localizer.GetString("SUIButtonHideBadModels");
            toolStripLabelStrings.Text = Localizer.GetString("SUILabelStrings");
            toolStripLabelModels.Text = Localizer.GetString("SUILabelModels");
            toolStripLabelStringName.Text = Localizer.GetString("SUILabelStringName");
            toolStripLabelStringType.Text = Localizer.GetString("SUILabelStringType");
            tscbSelection.ToolTipText = Localizer.GetString("SUIToolTipSelection");
            tscbElementType.ToolTipText = Localizer.GetString("SUIToolTipElementType");
            tstbElementMask.ToolTipText = Localizer.GetString("SUIToolTipSelectionMask");
            chModelName.Text = Localizer.GetString("SUIColHeadModelName");
            chModelElementCount.Text = Localizer.GetString("SUIColHeadModelElementCount");
            chModelElementCountUnsupported.Text = Localizer.GetString("SUIColHeadModelElementCountUnsupported");
            chModelElementCountInvalid.Text = Localizer.GetString("SUIColHeadModelElementCountInvalid");
            chElementName.Text = Localizer.GetString("SUIColHeadElementName");
            chElementSubref.Text = Localizer.GetString("SUIColHeadElementSubref");
            chElementType.Text = Localizer.GetString("SUIColHeadElementType");
            chElementContourLevel.Text = Localizer.GetString("SUIColHeadElementContourLevel");
            chElementStatus.Text = Localizer.GetString("SUIColHeadElementStatus");
            chEventName.Text = Localizer.GetString("SUIColHeadEventName");
            // Shares its key with the model list header so both columns read the same.
            chEventModelName.Text = Localizer.GetString("SUIColHeadModelName");
            chEventElementName.Text = Localizer.GetString("SUIColHeadElementName");
            chEventElementType.Text = Localizer.GetString("SUIColHeadElementType");
            miSelectAllModels.Text = Localizer.GetString("SUIMenuItemSelectAllModels");
            miDeselectAllModels.Text = Localizer.GetString("SUIMenuItemDeselectAllModels");
            miSelectAllStringsInModel.Text = Localizer.GetString("SUIMenuItemSelectAllStringsInModel");
            miDeselectAllStringsInModel.Text = Localizer.GetString("SUIMenuItemDeselectAllStringsInModel");
            miSelectAllElements.Text = Localizer.GetString("SUIMenuItemSelectAllElements");
            miDeselectAllElements.Text = Localizer.GetString("SUIMenuItemDeselectAllElements");
            gbDefaultFolders.Text = Localizer.GetString("SUIDefaultFolders");
            labelDefaultPointFileFolder.Text = Localizer.GetString("SUIPointFileDefaultFolder");
            btnSetPointFileFolder.Text = Localizer.GetString("SUIButtonSet");
            gbSites.Text = Localizer.GetString("SUISitesOptions");
            rbSitesFromVariables.Text = Localizer.GetString("SUIRadioSitesPreModelPost");
            rbSitesAssign.Text = Localizer.GetString("SUIRadioSiteAssign");
            rbSitesSiteless.Text = Localizer.GetString("SUIRadioSiteSiteless");
            gbPointStyleOptions.Text = Localizer.GetString("SUIPointStyleOptions");
            labelPointStyle.Text = Localizer.GetString("SUILabelPointStyle");
            labelPointLabelStyle.Text = Localizer.GetString("SUILabelPointLabelStyle");
            labelFormatDescription.Text = Localizer.GetString("SUILabelFormatDescription");
            // If ImportOptionsFromRegistry runs afterwards, a remembered format description
            // replaces this default.
            tbFormatDescription.Text = Localizer.GetString("DefaultFormatDescription");// Language independent, default for LM format
            gbLayers.Text = Localizer.GetString("SUILayerOptions");
            rbLayersFromVariables.Text = Localizer.GetString("SUIRadioLayerPreModelPost");
            rbLayersAssign.Text = Localizer.GetString("SUIRadioLayerAssign");
            rbLayersFromLabels.Text = Localizer.GetString("SUIRadioLayerFromLabels");
            btnLayersLoad.Text = Localizer.GetString("SUILayerButtonLoad");
            btnLayersEdit.Text = Localizer.GetString("SUILayerButtonEdit");
            chLayerLabelMask.Text = Localizer.GetString("SUILayerColumnMask");
            chLayerLabelMaskName.Text = Localizer.GetString("SUILayerColumnLayerName");
            chLayerLabelMaskColor.Text = Localizer.GetString("SUILayerColumnLayerColor");
            gbOptions.Text = Localizer.GetString("SUIGroupImportOptions");
            labelDefaultZ.Text = Localizer.GetString("SUIOptionsDefaultZ");
            cbIgnoreDuplicateElements.Text = Localizer.GetString("SUIOptionIgnoreDuplicateStrings");
            cbReportProgressCommandLine.Text = Localizer.GetString("SUIOptionReportCommandLine");
            gbSurfaces.Text = Localizer.GetString("SUISurfaceOptions");
            rbSurfacesPrefixModelName.Text = Localizer.GetString("SUIRadioNamingPrefix");
            rbSurfacesPostfixUniqueNumber.Text = Localizer.GetString("SUIRadioNamingPostfix");
            rbSurfacesPrefixAndPostfix.Text = Localizer.GetString("SUIRadioNamingPrefixAndPostfix");
            labelSurfaceDisplayStyle.Text = Localizer.GetString("SUILabelSurfaceDisplayStyle");
            gbSurfaceCreation.Text = Localizer.GetString("SUISurfaceCreationOptions");
            rbSurfacesFromPointFiles.Text = Localizer.GetString("SUIRadioSurfaceByPointFiles");
            rbSurfacesFromBreaklines.Text = Localizer.GetString("SUIRadioSurfaceByBreaklines");
            gbXRecords.Text = Localizer.GetString("SUIXRecordOptions");
            cbAddXRecords.Text = Localizer.GetString("SUIOptionAddXRecords");
            cbAddXRecordsToPoints.Text = Localizer.GetString("SUIOptionAddXRecordsToPoints");
            gbAlignmentOptions.Text = Localizer.GetString("SUIAlignmentOptions");
            labelAlignmentSpiralType.Text = Localizer.GetString("SUIAlignmentSpiralTypeLabel");
            gbAlignmentStyles.Text = Localizer.GetString("SUIAlignmentStyles");
            labelAlignmentStyle.Text = Localizer.GetString("SUIAlignmentStyleLabel");
            labelAlignmentLabelStyle.Text = Localizer.GetString("SUIAlignmentLabelStyleLabel");
            gbProfileStyles.Text = Localizer.GetString("SUIProfileStyles");
            labelProfileStyle.Text = Localizer.GetString("SUIProfileStyleLabel");
            labelProfileViewStyle.Text = Localizer.GetString("SUIProfileViewStyleLabel");
        }

        #region FormEvents

        private void GenioImportForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // While an operation runs, handlers stay attached so the reader can still report to
            // the form.
            if (!allowFormClosing)
            {
                e.Cancel = true;    // Prevent form from closing after pushing cancel button while in middle of operation
            }
            else
            {
                // Detach every reader handler so the reader cannot call back into a closed form or
                // keep it alive through its delegates. The set must match whatever subscribes
                // elsewhere.
                reader.OnModelFound -= ModelFoundEventHandler;
                reader.OnDuplicateElementFound -= DuplicateElementFoundEventHandler;
                reader.OnScanProgress -= ScanProgressEventHandler;
                reader.OnError -= ErrorEventHandler;
                reader.OnReadProgress -= ReadProgressEventHandler;
                reader.OnElementRead -= ReadEventHandler;
                reader.OnTriangleOptimization -= TriangleOptimizationEventHandler;
            }

            // This runs on every closing attempt, including one cancelled above, so options are
            // saved and the zoom is done even while the form stays open.
            ImportOptionsToRegistry();
            LogEvent(Localizer.GetString("SUIRegenerating"), 4);
            // Pumps pending messages so the list view repaints with the regenerating entry before
            // ZoomExtents holds the UI thread.
            System.Windows.Forms.Application.DoEvents();

            Gio.AppAcad.ZoomExtents();
        }
        #endregion

        #region Event logging
        private void LogEvent(string eventText)
        {
            // Defaults to image index 0.
            LogEvent(eventText, 0);
        }

        /// <summary>
        /// Adds a plain text row to the event log and scrolls it into view.
        /// </summary>
        private void LogEvent(string eventText, int imageIndex)
        {
            System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(eventText);
            lvItem.ImageIndex = imageIndex;
            lvEvents.Items.Add(lvItem);
            // The list is never empty after Add, so Count - 1 is a valid index. This keeps the
            // newest entry scrolled into view.
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }

        private void LogModelFoundEvent(string name, bool isNew)
        {
            // Only models reported as new are logged, so a model found again adds no row.
            if(isNew)
            {
                System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(name);
                lvItem.ImageIndex = 1;
                // Three empty sub-items pad the row to the event list's four columns: event,
                // model, element and type.
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
                lvEvents.Items.Add(lvItem);
                lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
            }
        }

        /// <summary>
        /// Logs a reader message with its model, element and element type in the matching columns.
        /// </summary>
        private void LogReaderEvent(string modelName, string elementName, GenioElementType elementType, string details, int imageIndex)
        {
            System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(details);
            // Image index 0 marks a problem entry and also gets a pink background. The plain
            // LogEvent overload uses index 0 without the colour.
            if (imageIndex == 0)
                lvItem.BackColor = System.Drawing.Color.Pink;
            lvItem.ImageIndex = imageIndex;
            
            lvItem.SubItems.Add(modelName);
            lvItem.SubItems.Add(elementName);
            lvItem.SubItems.Add(elementType.ToString());
            lvEvents.Items.Add(lvItem);
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }

        #endregion

        #region Import options
        /// <summary>
        /// Builds the options for one import from the current control states. It also configures
        /// the reader and the layer mask list, as noted below.
        /// </summary>
        private ImportOptions GetImportOptions()
        {
            ImportOptions io = new ImportOptions();
            io.IgnoreDuplicateElements = cbIgnoreDuplicateElements.Checked;
            io.ReportProgressOnCommandLine = cbReportProgressCommandLine.Checked;
            // The NumericUpDown decimal is cast to double for the reader options.
            io.DefaultZ = (double)nudDefaultZ.Value;
            io.FileName = Gio.FileName;
            // Tag holds the full folder path and Text only its shortened display form. A null Tag
            // throws here.
            io.PointFilesPath = lblPointFilesFolder.Tag.ToString();
            io.AddXRecordData = cbAddXRecords.Checked;
            io.AddXRecordDataToPoints = cbAddXRecordsToPoints.Checked;

            // Read text property regardless of being in a list
            io.SurfaceStyleName = cbSurfaceStyle.Text;
            io.AlignmentStyleName = cbAlignmentStyle.Text;
            io.AlignmentLabelStyleName = cbAlignmentLabelStyle.Text;
            io.ProfileStyleName = cbProfileStyle.Text;
            io.ProfileViewStyleName = cbProfileViewStyle.Text;
            io.FormatDescription = tbFormatDescription.Text;
            io.PointStyle = cbPointStyle.Text;
            io.PointLabelStyle = cbPointLabelStyle.Text;

            #region Import options - Surface
            // If no naming button is checked, SurfaceNaming keeps its ImportOptions default.
            if (rbSurfacesPrefixModelName.Checked)
            {
                io.SurfaceNaming = ElementNaming.PrefixModelName;
            }
            else if (rbSurfacesPostfixUniqueNumber.Checked)
            {
                io.SurfaceNaming = ElementNaming.PostfixUniqueNumber;
            }
            else if (rbSurfacesPrefixAndPostfix.Checked)
            {
                io.SurfaceNaming = ElementNaming.PrefixModelNameAndPostfixUniqueNumber;
            }

            if (rbSurfacesFromPointFiles.Checked)
            {
                io.SurfaceCreation = SurfaceCreationType.PointFiles;
                // Side effect on the shared reader. Point-file surfaces switch optimized triangle
                // reading on and breaklines switch it off. If neither button is checked, the
                // reader keeps its previous setting.
                reader.OptimizedTriangleReading = true;
            }
            else if (rbSurfacesFromBreaklines.Checked)
            {
                io.SurfaceCreation = SurfaceCreationType.Breaklines;
                reader.OptimizedTriangleReading = false;
            }

            // Surface - Layers
            io.LayerMatcher.ConfigurationFile = lblLayerLabelMaskFile.Tag.ToString();
            // Re-reads the mask file named in the label's Tag each time options are gathered, and
            // the next line refills lvLayerMasks. Building options therefore also changes the UI.
            io.LayerMatcher.ReadConfiguration(io.LayerMatcher.ConfigurationFile);
            io.LayerMatcher.FillListView(lvLayerMasks);

            // LayerWithVariables and LayerToAssign are only set by their own branch. The unused
            // one keeps its default.
            if (rbLayersFromVariables.Checked)
            {
                io.LayerAssignment = LayerAssignments.FromStringWithVariables;
                io.LayerWithVariables = cbLayerWithVariables.Text;
            }
            else if (rbLayersAssign.Checked)
            {
                io.LayerAssignment = LayerAssignments.Assignment;
                io.LayerToAssign = cbLayers.Text;
            }
            else if (rbLayersFromLabels.Checked)
            {
                io.LayerAssignment = LayerAssignments.FromStringLabels;
            }
            
            // As with layers, SiteWithVariables and SiteToAssign are only filled for their own
            // assignment mode.
            if (rbSitesFromVariables.Checked)
            {
                io.SiteAssignment = SiteAssignments.FromStringWithVariables;
                io.SiteWithVariables = cbSiteWithVariables.Text;
            }
            else if (rbSitesAssign.Checked)
            {
                io.SiteAssignment = SiteAssignments.Assignment;
                io.SiteToAssign = cbSites.Text;
            }
            else if (rbSitesSiteless.Checked)
            {
                io.SiteAssignment = SiteAssignments.Siteless;
            }
            #endregion

            #region Import options - Alignment
            // The combo text must spell an enum member name, compared case-insensitively and
            // culture-invariantly, not a localized caption. With no match, AlignmentSpiralType
            // keeps its ImportOptions default.
            if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Clothoid.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.Clothoid; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.JapCubic.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.JapCubic; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.SineHalfWave.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.SineHalfWave; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Bloss.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.Bloss; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.CubicParabola.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.CubicParabola; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Sinusoidal.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.Sinusoidal; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.BiQuadratic.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.BiQuadratic; }
            #endregion
            return io;
        }
        #endregion

        #region Import options registry methods
        /// <summary>
        /// Helper method for converting import options from user interface to registry.
        /// </summary>
        /// <param name="flag">Boolean</param>
        /// <returns>Integer</returns>
        private int RegKeyBooleanToInt(bool flag)
        {
            // Stored as DWORD 1 or 0, the form RegKeyObjectToBoolean reads back.
            if (flag)
                return 1;
            return 0;
        }

        /// <summary>
        /// Helper method, converting registry key to boolean value.
        /// </summary>
        /// <param name="keyValue">Object</param>
        /// <returns>Boolean</returns>
        private bool RegKeyObjectToBoolean(object keyValue)
        {
            try
            {
                // Only an integer string equal to 1 gives true. Any other number, non-numeric
                // text, or an exception from a missing value gives false.
                if (int.Parse(keyValue.ToString()) == 1)
                    return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Helper method for setting a combobox selected item 
        /// </summary>
        /// <param name="item">String</param>
        /// <param name="cb">ComboBox</param>
        /// <returns>Boolean</returns>
        private bool RegKeySetComboBoxItem(string item, System.Windows.Forms.ComboBox cb)
        {
            // The first case-insensitive invariant match wins. With an empty list or no match, the
            // selection is left unchanged and false is returned.
            for (int ix = 0; ix < cb.Items.Count; ix++)
            {
                if (string.Compare(cb.Items[ix].ToString(), item, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    cb.SelectedIndex = ix;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes import option settings to registry.
        /// </summary>
        private void ImportOptionsToRegistry()
        {
            // HKCU keeps the options per Windows user.
            RegistryHive hive = RegistryHive.HKCU;
            string key = AppRegistryPath;

            // One try covers all writes. The first failure, such as a null Tag at the label paths,
            // silently skips every value after it, so write order decides what survives.
            try
            {
                RegistryAccess.SetValueString(hive, key, "GENIOPath", Gio.GenioPath);
                RegistryAccess.SetValueDWORD(hive, key, "IgnoreDuplicateElements", RegKeyBooleanToInt(cbIgnoreDuplicateElements.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "ReportProgressCommandLine", RegKeyBooleanToInt(cbReportProgressCommandLine.Checked));

                #region Layer options
                // Each radio button is stored as its own 0/1 flag, so a three-button group writes
                // three values with at most one set to 1.
                RegistryAccess.SetValueDWORD(hive, key, "LayersPreModelPost", RegKeyBooleanToInt(rbLayersFromVariables.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersAssign", RegKeyBooleanToInt(rbLayersAssign.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersFromLabels", RegKeyBooleanToInt(rbLayersFromLabels.Checked));
                #endregion

                #region Site options
                RegistryAccess.SetValueDWORD(hive, key, "SitesPreModelPost", RegKeyBooleanToInt(rbSitesFromVariables.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesSiteless", RegKeyBooleanToInt(rbSitesSiteless.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesAssign", RegKeyBooleanToInt(rbSitesAssign.Checked));
                #endregion

                #region XRecord options
                RegistryAccess.SetValueDWORD(hive, key, "AddXRecords", RegKeyBooleanToInt(cbAddXRecords.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "AddXRecordsToPoints", RegKeyBooleanToInt(cbAddXRecordsToPoints.Checked));
                #endregion

                #region Surface options
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPrefixModelName", RegKeyBooleanToInt(rbSurfacesPrefixModelName.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPostfixUniqueNumber", RegKeyBooleanToInt(rbSurfacesPostfixUniqueNumber.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPrefixAndPostfix", RegKeyBooleanToInt(rbSurfacesPrefixAndPostfix.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesFromBreaklines", RegKeyBooleanToInt(rbSurfacesFromBreaklines.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesFromPointFiles", RegKeyBooleanToInt(rbSurfacesFromPointFiles.Checked));
                #endregion
                // Written with current-culture formatting to match decimal.Parse on read. For
                // example, 12.5 is stored as "12,5" under a comma-decimal culture.
                RegistryAccess.SetValueString(hive, key, "DefaultZ", nudDefaultZ.Value.ToString());
                RegistryAccess.SetValueString(hive, key, "LayerWithVariables", cbLayerWithVariables.Text);

                #region Site memory
                RegistryAccess.SetValueString(hive, key, "SiteWithVariables", cbSiteWithVariables.Text);
                #endregion

                #region LM memory
                RegistryAccess.SetValueString(hive, key, "FormatDescription", tbFormatDescription.Text);
                #endregion

                #region New memory
                RegistryAccess.SetValueString(hive, key, "LayerLabelMaskFile", lblLayerLabelMaskFile.Tag.ToString());
                RegistryAccess.SetValueString(hive, key, "PointFilesFolder", lblPointFilesFolder.Tag.ToString());
                RegistryAccess.SetValueString(hive, key, "Layers", cbLayers.Text);
                RegistryAccess.SetValueString(hive, key, "Sites", cbSites.Text);
                RegistryAccess.SetValueString(hive, key, "AlignmentSpiralType", cbAlignmentSpiralType.Text);
                RegistryAccess.SetValueString(hive, key, "ProfileStyle", cbProfileStyle.Text);
                RegistryAccess.SetValueString(hive, key, "ProfileViewStyle", cbProfileViewStyle.Text);
                RegistryAccess.SetValueString(hive, key, "SurfaceStyle", cbSurfaceStyle.Text);
                RegistryAccess.SetValueString(hive, key, "AlignmentStyle", cbAlignmentStyle.Text);
                RegistryAccess.SetValueString(hive, key, "AlignmentLabelStyle", cbAlignmentLabelStyle.Text);
                RegistryAccess.SetValueString(hive, key, "PointStyle", cbPointStyle.Text);
                RegistryAccess.SetValueString(hive, key, "PointLabelStyle", cbPointLabelStyle.Text);
                #endregion

            }
            catch
            {
            }

        }
        /// <summary>
        /// Reads import option settings from registry.
        /// </summary>
        private void ImportOptionsFromRegistry()
        {
            RegistryHive hive = RegistryHive.HKCU;
            string key = AppRegistryPath;

            // With no key, for example on first use, controls keep their designer defaults.
            if (!RegistryAccess.IsKey(hive, key))
                return;

            // One try covers all reads. The first exception silently stops the rest, so every
            // control read after the failing value keeps its current state. GENIOPath is read
            // first, so a failure there restores nothing.
            try
            {
                Gio.GenioPath = RegistryAccess.GetValue(hive, key, "GENIOPath").ToString();

                cbIgnoreDuplicateElements.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "IgnoreDuplicateElements"));
                cbReportProgressCommandLine.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "ReportProgressCommandLine"));
                
                #region Layer options
                // In each radio group the last value read as true ends up checked, because
                // checking one button clears its siblings. If all stored values are 0, assigning
                // false clears the checked one and leaves the group with none checked.
                // GetImportOptions then keeps the ImportOptions default for that group.
                rbLayersFromVariables.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersPreModelPost"));
                rbLayersAssign.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersAssign"));
                rbLayersFromLabels.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersFromLabels"));
                #endregion

                #region Site options
                rbSitesFromVariables.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesPreModelPost"));
                rbSitesSiteless.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesSiteless"));
                rbSitesAssign.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesAssign"));
                #endregion

                #region XRecord options
                cbAddXRecords.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "AddXRecords"));
                cbAddXRecordsToPoints.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "AddXRecordsToPoints"));
                #endregion

                #region Surface options
                // Five flags across two groups. The first three set naming and the last two set
                // surface creation, so one true value is expected in each subset.
                rbSurfacesPrefixModelName.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPrefixModelName"));
                rbSurfacesPostfixUniqueNumber.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPostfixUniqueNumber"));
                rbSurfacesPrefixAndPostfix.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPrefixAndPostfix"));
                rbSurfacesFromBreaklines.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesFromBreaklines"));
                rbSurfacesFromPointFiles.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesFromPointFiles"));
                #endregion
                // Free text that is restored even if it is not in the list, unlike the style combo
                // boxes below.
                cbLayerWithVariables.Text = RegistryAccess.GetValue(hive, key, "LayerWithVariables").ToString();

                #region Site memory
                cbSiteWithVariables.Text = RegistryAccess.GetValue(hive, key, "SiteWithVariables").ToString();
                #endregion

                #region LM memory
                tbFormatDescription.Text = RegistryAccess.GetValue(hive, key, "FormatDescription").ToString();
                #endregion

                #region New memory
                string path = RegistryAccess.GetValue(hive, key, "LayerLabelMaskFile").ToString();
                lblLayerLabelMaskFile.Tag = path;
                // The label shows an ellipsized path that fits its width, while Tag keeps the full
                // path. Only Tag is used for import and saving, so both must be set together.
                lblLayerLabelMaskFile.Text = PathShortener(path, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, System.Windows.Forms.TextFormatFlags.PathEllipsis);
                path = RegistryAccess.GetValue(hive, key, "PointFilesFolder").ToString();
                lblPointFilesFolder.Tag = path;
                lblPointFilesFolder.Text = PathShortener(path, lblPointFilesFolder.Width, lblPointFilesFolder.Font, System.Windows.Forms.TextFormatFlags.PathEllipsis);
                // Matching is case-insensitive. A remembered style not in the current list leaves
                // that combo box as it is.
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentSpiralType").ToString(), cbAlignmentSpiralType);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "ProfileStyle").ToString(), cbProfileStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "ProfileViewStyle").ToString(), cbProfileViewStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "SurfaceStyle").ToString(), cbSurfaceStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentStyle").ToString(), cbAlignmentStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentLabelStyle").ToString(), cbAlignmentLabelStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "PointStyle").ToString(), cbPointStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "PointLabelStyle").ToString(), cbPointLabelStyle);

                #region Selected dropdown items, if the current list contains the remembered item
                string item = RegistryAccess.GetValue(hive, key, "Layers").ToString();
                // An empty remembered value leaves the current selection untouched.
                if (!string.IsNullOrEmpty(item) && !RegKeySetComboBoxItem(item, cbLayers))
                {
                    if (cbLayers.Items.Contains(item))
                        cbLayers.SelectedItem = item;
                }
                item = RegistryAccess.GetValue(hive, key, "Sites").ToString();
                // Same rule as layers: only a remembered, non-empty site that exists in the
                // current list is selected.
                if (!string.IsNullOrEmpty(item) && !RegKeySetComboBoxItem(item, cbSites))
                {
                    if (cbSites.Items.Contains(item))
                        cbSites.SelectedItem = item;
                }
                #endregion
                #endregion

                // Read last, so an unparsable value or one outside the control's Minimum/Maximum
                // only loses DefaultZ. Parsing uses the current culture, the same as the write.
                nudDefaultZ.Value = decimal.Parse(RegistryAccess.GetValue(hive, key, "DefaultZ").ToString());
            }
            catch
            {
            }
        }
        #endregion
    }
}

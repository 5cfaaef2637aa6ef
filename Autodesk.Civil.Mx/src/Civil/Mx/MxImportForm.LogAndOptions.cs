/*
 * Provides the import form's support code: it localizes every caption, writes progress and reader
 * events into the event list view, and turns the option controls into an ImportOptions object. It
 * also saves the options to the current user's registry key when the form closes and restores them
 * from it. The Tag of the point-files and layer-mask labels holds the full path, while the label
 * text shows only a shortened form. GetImportOptions, ValidateOptions and the registry save all
 * read that Tag, so it must hold a string before any of them runs. Closing unhooks the reader's
 * events, saves the options and then zooms the drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.Mx;

namespace Autodesk.Civil.Mx
{
    public partial class MxImportForm : Form
    {
        #region support functions for Designer

        private void LocalizeUI()
        {
            // Every caption comes from a Localizer key. A wrong key changes only the text shown
            // and never the behaviour.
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
            chEventModelName.Text = Localizer.GetString("SUIColHeadEventModelName");
            // Reuses the element-list header keys, so the event list's element columns carry the
            // same titles as the element list.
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
            // Unlike the lines around it, this sets the box's content rather than a caption, which
            // gives the format description a localized default. GetImportOptions later reads it as
            // the option value, and the saved value replaces it when ImportOptionsFromRegistry
            // runs afterwards.
            tbFormatDescription.Text = Localizer.GetString("DefaultFormatDescription");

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

        /// <summary>
        /// Runs on every closing attempt. When closing is not allowed the close is cancelled and
        /// nothing else is done; only a real close saves the options and zooms the view below.
        /// </summary>
        private void MxImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // allowFormClosing gates every close. While it is false the handlers stay attached and
            // nothing is saved.
            if (!allowFormClosing)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                // Removal works with new delegate instances because delegates compare equal by
                // target and method. Unhooking stops the reader from calling back into a form that
                // is closing.
                reader.OnModelFound -= new EventHandler<MxScanItemEventArgs>(ModelFoundEventHandler);
                reader.OnScanProgress -= new EventHandler<MxProgressEventArgs>(ScanProgressEventHandler);
                reader.OnError -= new EventHandler<MxErrorEventArgs>(ErrorEventHandler);
                reader.OnReadProgress -= new EventHandler<MxProgressEventArgs>(ReadProgressEventHandler);
                reader.OnElementRead -= new EventHandler<MxReadEventArgs>(ReadEventHandler);
                reader.OnTriangleOptimization -= new EventHandler<MxTriangleOptimizerEventArgs>(TriangleOptimizationEventHandler);
            } // else

            // The options are saved before the zoom, so a slow or failing zoom cannot lose them.
            ImportOptionsToRegistry();

            LogEvent(Localizer.GetString("SUIRegenerating"), ImageIndexEventOk);
            // Pumps pending messages so the logged row is painted before ZoomExtents runs.
            Application.DoEvents();

            Gio.AppAcad.ZoomExtents();
        }

        #endregion


        #region user interface event loggers

        private void LogEvent(string eventText)
        {
            // A call without an image index is logged with the error icon. For example,
            // LogEvent("x") is the same as LogEvent("x", ImageIndexEventError).
            LogEvent(eventText, ImageIndexEventError);
        }

        private void LogEvent(string eventText, int imageIndex)
        {
            ListViewItem item;

            item = new ListViewItem(eventText);
            item.ImageIndex = imageIndex;

            // The item is added first, so Count is at least 1 and Count - 1 is the new row.
            // EnsureVisible then scrolls it into view.
            lvEvents.Items.Add(item);
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }

        private void LogModelFoundEvent(string name, string timeStampString)
        {
            ListViewItem item;

            // The row text joins the name and time stamp. A model "A" with time stamp "T" shows as
            // "A (T)".
            item = new ListViewItem(name + " (" + timeStampString + ")");
            item.ImageIndex = ImageIndexEventFound;
            // The three empty sub-items fill the model, element and type columns, so this row has
            // as many cells as the rows from LogReaderEvent.
            item.SubItems.Add("");
            item.SubItems.Add("");
            item.SubItems.Add("");

            lvEvents.Items.Add(item);
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }

        private void LogReaderEvent(string modelName, string elementName, MxElementType elementType, string details, int imageIndex)
        {
            ListViewItem item;

            // Here the details form the first column, and the model, element and type follow as
            // sub-items in that order.
            item = new ListViewItem(details);

            // Only the error image index colours the row pink. Every other index keeps the default
            // background.
            if (imageIndex == ImageIndexEventError)
            {
                item.BackColor = Color.Pink;
            } // if

            item.ImageIndex = imageIndex;

            item.SubItems.Add(modelName);
            item.SubItems.Add(elementName);
            item.SubItems.Add(elementType.ToString());

            lvEvents.Items.Add(item);
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }
        #endregion


        #region getters and setters

        /// <summary>
        /// Builds a fresh ImportOptions from the current control states each time it is called. It
        /// also sets reader.OptimizedTriangleReading, so calling it changes reader state as well as
        /// reading the form.
        /// </summary>
        private ImportOptions GetImportOptions()
        {
            ImportOptions opt = new ImportOptions();

            opt.ReportProgressOnCommandLine = cbReportProgressCommandLine.Checked;
            // The decimal from the numeric box is converted to double.
            opt.DefaultZ = (double)nudDefaultZ.Value;
            opt.FileName = Gio.FileName;
            // Tag.ToString() is called without a check, so this label's Tag must already hold the
            // folder path. The displayed text is only a shortened copy of it.
            opt.PointFilesPath = lblPointFilesFolder.Tag.ToString();

            opt.AddXRecordData = cbAddXRecords.Checked;
            opt.AddXRecordDataToPoints = cbAddXRecordsToPoints.Checked;

            opt.SurfaceStyleName = cbSurfaceStyle.Text;
            opt.AlignmentStyleName = cbAlignmentStyle.Text;
            opt.AlignmentLabelStyleName = cbAlignmentLabelStyle.Text;
            opt.ProfileStyleName = cbProfileStyle.Text;
            opt.ProfileViewStyleName = cbProfileViewStyle.Text;
            opt.FormatDescription = tbFormatDescription.Text;
            opt.PointStyle = cbPointStyle.Text;
            opt.PointLabelStyle = cbPointLabelStyle.Text;

            // For each radio group, only a checked button sets the property. If none is checked,
            // the ImportOptions default stays in place.
            if (rbSurfacesPrefixModelName.Checked)
            {
                opt.SurfaceNaming = ElementNaming.PrefixModelName;
            }
            else if (rbSurfacesPostfixUniqueNumber.Checked)
            {
                opt.SurfaceNaming = ElementNaming.PostfixUniqueNumber;
            }
            else if (rbSurfacesPrefixAndPostfix.Checked)
            {
                opt.SurfaceNaming = ElementNaming.PrefixModelNameAndPostfixUniqueNumber;
            }

            // Point-file surfaces switch the reader to optimized triangle reading, and breakline
            // surfaces switch it off. If neither button is checked, the reader keeps whatever
            // setting it had.
            if (rbSurfacesFromPointFiles.Checked)
            {
                opt.SurfaceCreation = SurfaceCreationType.PointFiles;
                reader.OptimizedTriangleReading = true;
            }
            else if (rbSurfacesFromBreaklines.Checked)
            {
                opt.SurfaceCreation = SurfaceCreationType.Breaklines;
                reader.OptimizedTriangleReading = false;
            } // if

            // The mask file path comes from the label's Tag. It is also loaded into the matcher
            // here, whichever layer assignment is chosen below.
            opt.LayerMatcher.ConfigurationFile = lblLayerLabelMaskFile.Tag.ToString();
            opt.LayerMatcher.ReadConfiguration(opt.LayerMatcher.ConfigurationFile);

            if (rbLayersFromVariables.Checked)
            {
                // Only the chosen assignment's companion value is copied. For example,
                // LayerWithVariables is set only here and LayerToAssign only in the next branch.
                opt.LayerAssignment = LayerAssignments.FromStringWithVariables;
                opt.LayerWithVariables = cbLayerWithVariables.Text;
            }
            else if (rbLayersAssign.Checked)
            {
                opt.LayerAssignment = LayerAssignments.Assignment;
                opt.LayerToAssign = cbLayers.Text;
            }
            else if (rbLayersFromLabels.Checked)
            {
                opt.LayerAssignment = LayerAssignments.FromStringLabels;
            }

            if (rbSitesFromVariables.Checked)
            {
                opt.SiteAssignment = SiteAssignments.FromStringWithVariables;
                opt.SiteWithVariables = cbSiteWithVariables.Text;
            }
            else if (rbSitesAssign.Checked)
            {
                opt.SiteAssignment = SiteAssignments.Assignment;
                opt.SiteToAssign = cbSites.Text;
            }
            else if (rbSitesSiteless.Checked)
            {
                opt.SiteAssignment = SiteAssignments.Siteless;
            }

            // The combo text is compared with each enum name, ignoring case, under the invariant
            // culture. For example, "clothoid" selects Clothoid. Text that matches no name leaves
            // AlignmentSpiralType at its ImportOptions default.
            if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Clothoid.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.Clothoid;
            }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.JapCubic.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.JapCubic;
            }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.SineHalfWave.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.SineHalfWave;
            }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Bloss.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.Bloss;
            }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.CubicParabola.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.CubicParabola;
            }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Sinusoidal.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.Sinusoidal;
            }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.BiQuadratic.ToString(), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                opt.AlignmentSpiralType = AlignmentSpiralTypes.BiQuadratic;
            } // else if

            return opt;
        }
        #endregion


        #region support functions

        /// <summary>
        /// Maps the flag to a registry DWORD: true gives 1 and false gives 0.
        /// </summary>
        private int RegKeyBooleanToInt(bool flag)
        {
            if (flag)
            {
                return 1;
            } // if

            return 0;
        }

        /// <summary>
        /// Only a value whose string form parses to 1 counts as true. "1", " 1" and "01" give true.
        /// "0", "2", non-numeric text or a null value give false, because any parse or null error
        /// is caught here.
        /// </summary>
        private bool RegKeyObjectToBoolean(object keyValue)
        {
            try
            {
                if (int.Parse(keyValue.ToString()) == 1)
                {
                    return true;
                } // if
            }
            catch
            {
            } // catch

            return false;
        }

        private bool RegKeySetComboBoxItem(string item, ComboBox cb)
        {
            // Scans the items in order, ignoring case under the invariant culture, and selects the
            // first match, so a duplicate later in the list is never chosen.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if (string.Compare(cb.Items[i].ToString(), item, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    cb.SelectedIndex = i;
                    return true;
                } // if
            } // for

            // When nothing matches, false is returned and the current selection is left unchanged.
            return false;
        }

        /// <summary>
        /// Writes every option to AppRegistryPath under HKCU. Each radio button is stored as its
        /// own 0/1 DWORD, so a group is restored by replaying all of its flags.
        /// </summary>
        private void ImportOptionsToRegistry()
        {
            RegistryHive hive = RegistryHive.HKCU;
            string key = AppRegistryPath;

            // All writes share one try block. If one write throws, the values before it are
            // already stored, the ones after it are skipped, and the error is swallowed.
            try
            {
                RegistryAccess.SetValueString(hive, key, "MXPath", Gio.MxPath);
                RegistryAccess.SetValueDWORD(hive, key, "ReportProgressCommandLine", RegKeyBooleanToInt(cbReportProgressCommandLine.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersPreModelPost", RegKeyBooleanToInt(rbLayersFromVariables.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersAssign", RegKeyBooleanToInt(rbLayersAssign.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersFromLabels", RegKeyBooleanToInt(rbLayersFromLabels.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesPreModelPost", RegKeyBooleanToInt(rbSitesFromVariables.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesSiteless", RegKeyBooleanToInt(rbSitesSiteless.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesAssign", RegKeyBooleanToInt(rbSitesAssign.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "AddXRecords", RegKeyBooleanToInt(cbAddXRecords.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "AddXRecordsToPoints", RegKeyBooleanToInt(cbAddXRecordsToPoints.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPrefixModelName", RegKeyBooleanToInt(rbSurfacesPrefixModelName.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPostfixUniqueNumber", RegKeyBooleanToInt(rbSurfacesPostfixUniqueNumber.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPrefixAndPostfix", RegKeyBooleanToInt(rbSurfacesPrefixAndPostfix.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesFromBreaklines", RegKeyBooleanToInt(rbSurfacesFromBreaklines.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesFromPointFiles", RegKeyBooleanToInt(rbSurfacesFromPointFiles.Checked));

                // The decimal is stored as text in the current culture, and
                // ImportOptionsFromRegistry parses it back with decimal.Parse in the current
                // culture.
                RegistryAccess.SetValueString(hive, key, "DefaultZ", nudDefaultZ.Value.ToString());
                RegistryAccess.SetValueString(hive, key, "LayerWithVariables", cbLayerWithVariables.Text);
                RegistryAccess.SetValueString(hive, key, "SiteWithVariables", cbSiteWithVariables.Text);
                RegistryAccess.SetValueString(hive, key, "FormatDescription", tbFormatDescription.Text);
                // The full paths from the Tags are saved, not the shortened label text.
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
            }
            catch
            {
            } // catch
        }

        /// <summary>
        /// Restores the form from the values written by ImportOptionsToRegistry. If the key does
        /// not exist, it returns at once and the controls keep their designer and localized
        /// defaults.
        /// </summary>
        private void ImportOptionsFromRegistry()
        {
            RegistryHive hive = RegistryHive.HKCU;
            string key = AppRegistryPath;

            if (!RegistryAccess.IsKey(hive, key))
            {
                return;
            } // if

            // One try block covers every read. The first failure, such as a value that cannot be
            // converted, stops the rest, and only the controls already set keep their restored
            // values.
            try
            {
                Gio.MxPath = RegistryAccess.GetValue(hive, key, "MXPath").ToString();

                cbReportProgressCommandLine.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "ReportProgressCommandLine"));
                // The flags of a radio group are applied in the order they were stored. With saved
                // layer flags 0, 1 and 0, the Assign button ends up checked.
                rbLayersFromVariables.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersPreModelPost"));
                rbLayersAssign.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersAssign"));
                rbLayersFromLabels.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersFromLabels"));
                rbSitesFromVariables.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesPreModelPost"));
                rbSitesSiteless.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesSiteless"));
                rbSitesAssign.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesAssign"));
                cbAddXRecords.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "AddXRecords"));
                cbAddXRecordsToPoints.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "AddXRecordsToPoints"));
                rbSurfacesPrefixModelName.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPrefixModelName"));
                rbSurfacesPostfixUniqueNumber.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPostfixUniqueNumber"));
                rbSurfacesPrefixAndPostfix.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPrefixAndPostfix"));
                rbSurfacesFromBreaklines.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesFromBreaklines"));
                rbSurfacesFromPointFiles.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesFromPointFiles"));

                cbLayerWithVariables.Text = RegistryAccess.GetValue(hive, key, "LayerWithVariables").ToString();
                cbSiteWithVariables.Text = RegistryAccess.GetValue(hive, key, "SiteWithVariables").ToString();
                // This overwrites the localized default description set in LocalizeUI.
                tbFormatDescription.Text = RegistryAccess.GetValue(hive, key, "FormatDescription").ToString();

                string value;

                // path to label mask file
                value = RegistryAccess.GetValue(hive, key, "LayerLabelMaskFile").ToString();
                // The full path goes into Tag for later use. The label text gets a version
                // shortened to the label's width and font with a path ellipsis.
                lblLayerLabelMaskFile.Tag = value;
                lblLayerLabelMaskFile.Text = PathShortener(value, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);

                // point files folder
                value = RegistryAccess.GetValue(hive, key, "PointFilesFolder").ToString();
                lblPointFilesFolder.Tag = value;
                lblPointFilesFolder.Text = PathShortener(value, lblPointFilesFolder.Width, lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);

                // A saved style or spiral name is selected only if the combo already lists it.
                // Otherwise the combo keeps its current choice.
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentSpiralType").ToString(), cbAlignmentSpiralType);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "ProfileStyle").ToString(), cbProfileStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "ProfileViewStyle").ToString(), cbProfileViewStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "SurfaceStyle").ToString(), cbSurfaceStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentStyle").ToString(), cbAlignmentStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentLabelStyle").ToString(), cbAlignmentLabelStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "PointStyle").ToString(), cbPointStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "PointLabelStyle").ToString(), cbPointLabelStyle);

                // we could not load combo text directly in designer (it is populated dynamically)
                value = RegistryAccess.GetValue(hive, key, "Layers").ToString();
                // An empty saved name is skipped. If the case-insensitive scan finds no match,
                // Items.Contains is tried with the stored string. The combo must already be
                // filled, or the saved name is dropped.
                if (!string.IsNullOrEmpty(value) && (!RegKeySetComboBoxItem(value, cbLayers)))
                {
                    if (cbLayers.Items.Contains(value))
                        cbLayers.SelectedItem = value;
                } // if

                value = RegistryAccess.GetValue(hive, key, "Sites").ToString();
                if (!string.IsNullOrEmpty(value) && (!RegKeySetComboBoxItem(value, cbSites)))
                {
                    if (cbSites.Items.Contains(value))
                        cbSites.SelectedItem = value;
                } // if

                // DefaultZ is read last, so a value that fails to parse loses no other setting. It
                // is also subject to the numeric box's own range checks.
                nudDefaultZ.Value = decimal.Parse(RegistryAccess.GetValue(hive, key, "DefaultZ").ToString());
            }
            catch
            {
            } // catch
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure returns false after showing only its
        /// own message. A check runs only when its radio option is selected.
        /// </summary>
        private bool ValidateOptions()
        {
            if (rbSurfacesFromPointFiles.Checked)
            {
                // A missing point-files folder only prompts. Answering Yes lets validation
                // continue, and answering No fails it.
                if (!Directory.Exists(lblPointFilesFolder.Tag.ToString()))
                {
                    if (MessageBox.Show(Localizer.GetString("AskPointFileFolderNotExists"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    } //  if
                } // if
            } // if

            if (rbLayersFromLabels.Checked)
            {
                // A missing mask file fails validation outright when layers come from labels,
                // because that mask file is what GetImportOptions loads into the layer matcher.
                if (!File.Exists(lblLayerLabelMaskFile.Tag.ToString()))
                {
                    MessageBox.Show(Localizer.GetString("AskLayerMaskFileNotExists"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (rbLayersAssign.Checked)
            {
                // With direct assignment, an empty layer name is rejected. Whether the name exists
                // is not checked here.
                if (string.IsNullOrEmpty(cbLayers.Text))
                {
                    MessageBox.Show(Localizer.GetString("AskLayerNameEmpty"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            } // if

            if (rbSitesAssign.Checked)
            {
                if (string.IsNullOrEmpty(cbSites.Text))
                {
                    MessageBox.Show(Localizer.GetString("AskSiteNameEmpty"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            } // if            

            // Reached only when every applicable check passed, or when the user chose to go on
            // without the point-files folder.
            return true;
        }
        #endregion
    }
}

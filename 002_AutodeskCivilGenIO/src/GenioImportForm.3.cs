using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Autodesk.CVE.Data.GenIO;


namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// The main form of the GenIO Reader program.
    /// </summary>
    /// <remarks>
    /// This form is capable of scanning, loading, previewing and building
    /// GenIO file geometry.
    /// <para />The main user interface screen allows the user to select a GenIO file
    /// and scan it, selecting strings or triangles to be built.
    /// To build the GenIO file data in a preferred format,
    /// the user must first configure the <see cref="ImportOptions"/>
    /// </remarks>
    public partial class GenioImportForm : System.Windows.Forms.Form
    {
        #region Form control event handlers and methods

        /// <summary>
        /// Check if options are valid and usable.
        /// </summary>
        ///<returns>True if the options are valid and usable.</returns>
        private bool ValidateOptions()
        {
            //check if point files folder exists
            if (this.rbSurfacesFromPointFiles.Checked
                && !Directory.Exists(this.lblPointFilesFolder.Tag.ToString())
                && MessageBox.Show(Localizer.GetString("AskPointFileFolderNotExists"),
                Localizer.GetString("SUITabOptions"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
            {
                return false;
            }

            // check if label mask file exists
            if (rbLayersFromLabels.Checked && !File.Exists(this.lblLayerLabelMaskFile.Tag.ToString()))
            {
                MessageBox.Show(Localizer.GetString("AskLayerMaskFileNotExists"),
                    Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // check if layer name was supplied
            if (this.rbLayersAssign.Checked && string.IsNullOrEmpty(this.cbLayers.Text))
            {
                MessageBox.Show(Localizer.GetString("AskLayerNameEmpty"),
                    Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // check if site name was supplied
            if (this.rbSitesAssign.Checked && string.IsNullOrEmpty(this.cbSites.Text))
            {
                MessageBox.Show(Localizer.GetString("AskSiteNameEmpty"),
                    Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        #endregion

        #region Scan and read methods

        /// <summary>
        /// Start scanning the file.
        /// </summary>
        /// <remarks>
        /// Open the GenIO file to scan, calls the method to scan the
        /// data and manages controls and output.
        /// </remarks>
        private void StartFileScan()
        {
            var isGenioFile = false;

            // clear any garbbages
            lvModels.Items.Clear();
            lvElements.Items.Clear();

            // disable controls
            EnableSelectionControls(false);
            EnableProcessControls(false);

            if (!File.Exists(importOptions.FileName))
            {
                EnableProcessControls(true);
                LogEvent(Localizer.GetString("ErrFileDoesNotExist"));
                return;
            }

            // parse to verify geni start line
            try
            {
                // Detection only looks for any line starting with "geni" (case-insensitive). ASCII
                // is used, with byte-order-mark detection enabled.
                var fileStream = new FileStream(importOptions.FileName, FileMode.Open, FileAccess.Read);
                var streamReader = new StreamReader(fileStream, Encoding.ASCII, true, 128);
                string str;
                while ((str = streamReader.ReadLine()) != null)
                {
                    if (str.ToLowerInvariant().StartsWith("geni"))
                    {
                        streamReader.Close();
                        fileStream.Close();
                        isGenioFile = true;
                        break;
                    }
                }
                streamReader.Close();
                fileStream.Close();
            }
            catch
            {
                EnableProcessControls(true);
                LogEvent(Localizer.GetString("ErrFileReadingFailed"));
                return;
            }

            // verified, not a genio stream
            if (!isGenioFile)
            {
                EnableProcessControls(true);
                LogEvent(Localizer.GetString("ErrFileNotGenio"));
                return;
            }

            // lock form to prevent closing while processing
            allowFormClosing = false;

            // Closing the form is blocked while Scan pumps messages through Application.DoEvents
            // in its event handlers. It is re-enabled even if the scan throws.
            try
            {
                lvEvents.Items.Clear();
                Scan();
            }
            finally
            {
                allowFormClosing = true;
                EnableProcessControls(true);
            }

            // This runs after the finally block. The scan may have succeeded with zero models, and
            // selection stays disabled in that case.
            if (reader.Data.ModelCount == 0)
            {
                LogEvent(Localizer.GetString("ErrNoModelsInFile"));
                EnableSelectionControls(false);
            }
        }

        /// <summary>
        /// Scan the file.
        /// </summary>
        /// <remarks>
        /// Calls the scan method from the reader class and manages controls and output.
        /// </remarks>
        private void Scan()
        {
            // The error flag is reset before scanning so that ErrorEventHandler only reports
            // errors from this run.
            errorsEncountered = false;
            long charactersRead = 0;
            try
            {
                // If ReadContent throws, the timer is not stopped and charactersRead stays 0. The
                // scan results below are still listed from whatever reader.Data holds.
                highTimer.Start();
                charactersRead = reader.ReadContent();
                highTimer.Stop();
            }
            catch (GenioException gEx)
            {
                reader.CloseFile();
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                reader.CloseFile();
                new GenioExceptionForm(dEx).ShowDialog();
            }

            progressBar.Value = 0;

            // Only the Milliseconds component of the elapsed time is used. Divided by 1000 this
            // gives seconds below one second, and 0 when the component is 0, which makes the rate
            // below infinite or NaN before the cast to long.
            var elapsedTime = highTimer.ElapsedTime.Milliseconds / 1000.0f;
            // The rate is characters per second despite its name. For example, 50,000 characters
            // in 0.25 s gives 200,000.
            var kiloCharsPerSec = (long)(charactersRead / elapsedTime);

            var fileInfo = new StringBuilder();
            fileInfo.AppendFormat(Localizer.GetString("SUIScanComplete"), elapsedTime, kiloCharsPerSec);

            if (errorsEncountered)
            {
                LogEvent(Localizer.GetString("SUIErrorsEncountered"));
            }

            // add models and elements
            for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
            {
                var genioModel = reader.Data[imdl];
                GetModelListItem(genioModel);
                for (var iel = 0; iel < genioModel.ElementCount; iel++)
                {
                    GetElementListItem(genioModel[iel]);
                }
            }

            // Items for every model and element are built and cached first. FillModels then only
            // adds models that pass the hideBadModels filter.
            FillModels();

            EnableSelectionControls(true);

            // Selecting the first model raises lvModels_SelectedIndexChanged, which fills the
            // element list. If bad models are hidden, the list may be empty and index 0 would
            // throw.
            if (reader.Data.ModelCount != 0)
            {
                lvModels.Items[0].Selected = true;
            }

            statusLabel.Text = fileInfo.ToString();
        }

        /// <summary>
        /// Read geometry from file.
        /// </summary>
        /// <remarks>
        /// Update options with the options specified in the form and call
        /// the read method from the reader class.
        /// </remarks>
        private void Read()
        {
            // copy the options.
            Gio.OptionsImport = GetImportOptions();

            EnableSelectionControls(false);
            EnableProcessControls(false);
            allowFormClosing = false;

            // reset the status label
            statusLabel.ForeColor = Color.Black;

            // hide this tab to prevent any interference during the
            // import proces.
            tcMain.TabPages.Remove(tpOptions);

            LogEvent("Importing selected geometry. Please wait...", 4);

            // warnCount holds the number of elements selected for import, not a warning count. It
            // is compared with importedElements to decide whether everything was built.
            var warnCount = reader.NumberOfSelectedElements;
            var importedElements = 0;
            // ReadEventHandler counts skipped elements into this field during ReadData.
            warningElements = 0;

            try
            {
                Gio.AppAcad.ZoomExtents();
                highTimer.Start();
                importedElements = reader.ReadData();
                highTimer.Stop();
                progressBar.Value = 0;

                // Only the Milliseconds component is used, as in Scan. When it is 0,
                // elementsPerSecs becomes a meaningless cast of infinity.
                var elapsedTime = highTimer.ElapsedTime.Milliseconds / 1000.0f;
                var elementsPerSecs = (int)(importedElements / elapsedTime);

                statusLabel.Text = string.Format(CultureInfo.InvariantCulture,
                    Localizer.GetString("SUIReadComplete"), elapsedTime, elementsPerSecs);
                
                importBuilder.RepositionProfileViews();
            }
            catch (GenioException gEx)
            {
                reader.CloseFile();
                EnableProcessControls(true);
                allowFormClosing = true;
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                reader.CloseFile();
                allowFormClosing = true;
                EnableProcessControls(true);
                new GenioExceptionForm(dEx).ShowDialog();
            }

            // Both success and failure paths reach here. The exception handlers have already
            // re-enabled closing, so this covers the success path.
            allowFormClosing = true;

            if (errorsEncountered)
            {
                LogEvent(string.Format(CultureInfo.InvariantCulture,
                    Localizer.GetString("SUIErrorsDuringRead"), importedElements, warnCount));
            }

            if (warningElements != 0)
            {
                LogEvent(string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUINotAllElementsImported"),
                    importedElements - warningElements, warnCount), 5);
            }

            // we are done.
            if (warnCount == importedElements && !errorsEncountered && warningElements == 0)
            {
                LogEvent(Localizer.GetString("SUIImportComplete"), 4);
            }

            //mark unavailable elements
            updatingElements = true;
            
            for (int counter = 0; counter < reader.Data.ModelCount; counter++)
            {
                for (int iel = 0; iel < reader.Data[counter].ElementCount; iel++)
                {
                    GenioElement genioElement = reader.Data[counter][iel];
                    
                    // Imported or failed elements are greyed and unchecked. A valid read with no
                    // build reason shows image 4 with a success text; otherwise image 5 shows the
                    // skip reason.
                    if (genioElement.IsUnavailable)
                    {
                        genioElement.ListItem.ForeColor = SystemColors.GrayText;
                        genioElement.ListItem.Checked = false;

                        if (genioElement.IsValidRead && string.IsNullOrEmpty(genioElement.CannotBuildReason))
                        {
                            genioElement.ListItem.ImageIndex = 4;
                            genioElement.ListItem.SubItems[4].Text =
                                Localizer.GetString("SUISuccessfulImport");
                        }
                        else
                        {
                            genioElement.ListItem.ImageIndex = 5;
                            genioElement.ListItem.SubItems[4].Text = Localizer.GetString("SUISkipBuild") +
                                                                     genioElement.CannotBuildReason;
                        }
                    }       
                }
            }

            updatingElements = false;
            //unavailable elements marking completed

            EnableSelectionControls(true);
            EnableProcessControls(true);
            tcMain.TabPages.Add(tpOptions);

            // finished
            Gio.ActiveEditor.WriteMessage(string.Format(CultureInfo.InvariantCulture,
                "\n" + Localizer.GetString("MSGGenioImportFinished") + "\n", Gio.FileName));
        }

        #endregion

        #region Reader/Importer event handlers

        /// <summary>
        /// Event handler for the 'Error' event.
        /// </summary>
        /// <remarks>
        /// Display error events to user in the events ListView control.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioErrorEventArgs"/> given.
        /// </param>
        private void ErrorEventHandler(object sender, GenioErrorEventArgs e)
        {
            LogEvent(e.LineNumber + ": " + e.ErrorCondition);
            errorsEncountered = true;
            // DoEvents keeps the form painting during long scans and reads. Because of this,
            // handlers can re-enter the form while the reader is running, which is why closing and
            // the controls are locked.
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'ModelFound' event.
        /// </summary>
        /// <remarks>
        /// Keeps the user interface responsive while scanning.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioScanItemEventArgs"/> given.
        /// </param>
        private void ModelFoundEventHandler(object sender, GenioScanItemEventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'DuplicateFound' event.
        /// </summary>
        /// <remarks>
        /// Log the duplicated element name to screen.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioScanItemEventArgs"/> given.
        /// </param>
        private void DuplicateElementFoundEventHandler(object sender, GenioScanItemEventArgs e)
        {
            LogEvent(string.Format(CultureInfo.InvariantCulture,
                Localizer.GetString("SUIDuplicateFoundAt"), e.Name, e.LineNumber), 3);
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for scanner 'Progress' event.
        /// </summary>
        /// <remarks>
        /// Show the line number being scanned in the status bar.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioProgressEventArgs"/> given.
        /// </param>
        private void ScanProgressEventHandler(object sender, GenioProgressEventArgs e)
        {
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture,
                Localizer.GetString("SUIScanningLine"), e.LineNumber);
            progressBar.Value = e.Percentage;
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for reader 'Progress' event.
        /// </summary>
        /// <remarks>
        /// Show the line number being read in the status bar.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioProgressEventArgs"/> given.
        /// </param>
        private void ReadProgressEventHandler(object sender, GenioProgressEventArgs e)
        {
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture,
                Localizer.GetString("SUIReadingElement"), e.ModelName, e.LineNumber);
            progressBar.Value = e.Percentage;
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'TriangleOptimization' event.
        /// </summary>
        /// <remarks>
        /// Show the optimizer status in the status label.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioTriangleOptimizerEventArgs"/> given.
        /// </param>
        private void TriangleOptimizationEventHandler(object sender, GenioTriangleOptimizerEventArgs e)
        {
            // Zero totals signal that the triangle build has started and optimisation is not under
            // way, so the building message is shown instead of point counts.
            if (e.TotalPoints == 0 && e.CurrentPoints == 0)
            {
                statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIBuildingTriangle"),
                    e.ModelName, e.ElementName);
            }
            else
            {
                statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIOptimizingTriangle"),
                    e.ModelName, e.ElementName, e.TotalPoints, e.CurrentPoints);
            }
            
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'Read' event.
        /// </summary>
        /// <remarks>
        /// Log the progress and build elements from the GenIO data set.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioReadEventArgs"/> given.
        /// </param>
        private void ReadEventHandler(object sender, GenioReadEventArgs e)
        {
            var genioElement = e.Model[e.ElementIndex];
            // An element is built only if it can be built for some target and geometry building is
            // switched on. Otherwise it counts as a warning, not an error.
            if (genioElement.CanBuild(GenioBuildTarget.Any) && Gio.BuildGeometry)
            {
                // A failed build sets errorsEncountered; Read then reports it after ReadData
                // returns.
                if (!importBuilder.BuildDispatch(e.Model, e.ElementIndex, reader))
                {
                    errorsEncountered = true;
                    LogReaderEvent(e.Model.Name, genioElement.Name, genioElement.ElementType,
                        Localizer.GetString("SUIFailedBuildException"), 0);
                    Application.DoEvents();
                }
            }
            else
            {
                warningElements++;
                LogReaderEvent(e.Model.Name, genioElement.Name, genioElement.ElementType,
                    Localizer.GetString("SUISkipBuild") + genioElement.CannotBuildReason, 5);
                Application.DoEvents();
            }
        }

        #endregion

        #region Form control event handlers

        // Handles status bar
        private void StatusClear()
        {
            statusLabel.Text = string.Empty;
            statusLabel.ForeColor = Color.Black;
        }

        private void StatusModelDetails(GenioModel mdl)
        {
            var statusInfo = new StringBuilder();
            statusInfo.AppendFormat(Localizer.GetString("SUISelectedElementsInModel"), mdl.SelectedElementCount, mdl.Name);
            statusLabel.Text = statusInfo.ToString();
            statusLabel.ForeColor = Color.Black;
        }


        /// <summary>
        /// Build a list of ModelSummary.
        /// </summary>
        /// <remarks>
        /// Create a list item for the model and add it to the collection of
        /// subitems.
        /// </remarks>
        private static ListViewItem GetModelListItem(GenioModel mdl)
        {
            // The list item is built once and cached on the model, so the counts and images shown
            // are those from the first call. Later changes must update mdl.ListItem directly.
            if (mdl.ListItem != null)
            {
                return mdl.ListItem;
            }

            var li = new ListViewItem(mdl.Name);
            li.SubItems.Add(mdl.ValidSupportedElementCount.ToString(CultureInfo.InvariantCulture));
            li.SubItems.Add(mdl.InvalidElementCount.ToString(CultureInfo.InvariantCulture));
            li.SubItems.Add(mdl.UnsupportedElementCount.ToString(CultureInfo.InvariantCulture));

            li.Tag = mdl;

            if (!mdl.IsValid)
            {
                li.ForeColor = SystemColors.GrayText;
            }

            switch (mdl.Status)
            {
                case GenioModelStatus.CompleteModel:
                    li.ImageIndex = 1;
                    break;
                case GenioModelStatus.EmptyModel:
                    li.ImageIndex = 2;
                    li.ForeColor = SystemColors.GrayText;
                    break;
                case GenioModelStatus.MissingGeofStatement:
                    li.ImageIndex = 0;
                    break;
                case GenioModelStatus.MixedDimensions:
                    li.ImageIndex = 3;
                    break;
                case GenioModelStatus.UnsupportedCoordinateSystem:
                    li.ImageIndex = 5;
                    break;
            }

            if (mdl.IsSelected)
            {
                // Model images are ordered so that the selected image sits one above the plain
                // one. UpdateModelSelectionStatus also steps the index by one when selection
                // changes. A model with a status that has no case here keeps ImageIndex -1 and
                // would step to 0.
                li.ImageIndex++;
            }

            mdl.ListItem = li;

            return li;
        }


        private void FillModels()
        {
            StatusClear();

            lvModels.BeginUpdate();
            lvModels.Items.Clear();

            for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
            {
                var genioModel = reader.Data[imdl];

                // The non-short-circuit | gives the same result as || here: a model is shown
                // unless bad models are hidden and it is invalid.
                if (!hideBadModels | genioModel.IsValid)
                {
                    lvModels.Items.Add(GetModelListItem(genioModel));
                }
            }

            lvModels.EndUpdate();
        }

        /// <summary>
        /// Updates the image in the model list.
		/// </summary>
        /// <remarks>
        /// Updates the image in the model list depending on the
        /// selection status of the string.
        /// </remarks>
        /// <param name="mdl">
        /// The model.
        /// </param>
        private void UpdateModelSelectionStatus(GenioModel mdl)
        {
            // IsSelected is changed, and the image stepped, only when the selected count crosses
            // zero, so the image index moves at most once per transition. Repeated calls therefore
            // leave it unchanged.
            if (mdl != null)
            {
                if (mdl.SelectedElementCount == 0)
                {
                    if (mdl.IsSelected)
                    {
                        mdl.IsSelected = false;
                        mdl.ListItem.ImageIndex--;
                    }
                }
                else
                {
                    if (!mdl.IsSelected)
                    {
                        mdl.IsSelected = true;
                        mdl.ListItem.ImageIndex++;
                    }
                }
                StatusModelDetails(mdl);
            }
        }

        /// <summary>
        /// Called when clicked on a column
        /// </summary>
        private void lvModels_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            lvSortModels.Sort(e.Column);
        }

        /// <summary>
        /// Called when a model has been selected
        /// </summary>
        /// <remarks>
        /// Fetches the model and populates the strings control
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void lvModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clear the status label and the string listview
            if (lvModels.SelectedItems.Count == 0)
            {
                StatusClear();
                selectedModel = null;
                lvElements.Items.Clear();
                return;
            }

            // Get the selected model from the model listview
            selectedModel = lvModels.SelectedItems[0].Tag as GenioModel;

            if (selectedModel != null)
            {
                FillElements(selectedModel);

                if (!selectedModel.IsValid)
                {
                    // Missing GEOF statements and empty models are shown in blue as notices; every
                    // other invalid status is shown in red.
                    statusLabel.Text = selectedModel.ErrorCondition;

                    switch (selectedModel.Status)
                    {
                        case GenioModelStatus.MissingGeofStatement:
                        case GenioModelStatus.EmptyModel:
                            statusLabel.ForeColor = Color.Blue;
                            break;
                        default:
                            statusLabel.ForeColor = Color.Red;
                            break;
                    }
                }
                else
                {
                    StatusModelDetails(selectedModel);
                }
            }
        }

        /// <summary>
        /// Called when a model has been double clicked
        /// </summary>
        /// <remarks>
        /// Toggles the selection of all strings in the model
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void lvModels_DoubleClick(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                if (selectedModel.IsSelected)
                {
                    // Image 2 is the plain element image and 3 the selected one, matching the flag
                    // passed.
                    SelectElements(selectedModel, false, 2);
                }
                else
                {
                    SelectElements(selectedModel, true, 3);
                }

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Called when clicked to select all models
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miSelectAllModels_Click(object sender, EventArgs e)
        {
            SelectElements(true, 3);
        }

        /// <summary>
        /// Called when clicked on select all to clear
        /// </summary>
        /// <remarks>
        /// Deselects all strings within all models
        /// </remarks>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miDeselectAllModels_Click(object sender, EventArgs e)
        {
            SelectElements(false, 2);
        }

        /// <summary>
        /// Called when clicked to select all strings in model
        /// </summary>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miSelectAllStringsInModel_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, true, 3);

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Called when clicked to deselect all strings in model
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miDeselectAllStringsInModel_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, false, 2);

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Converts a Microstation character mask to a regular expression.
        /// </summary>
        /// <param name="characterMask">
        /// The Microstation character mask to convert.
        /// </param>
        /// <returns>
        /// The object that describes a regular expression.
        /// </returns>
        private static Regex RegexFromMask(string characterMask)
        {
            // An empty regex matches every name, so an empty mask selects all elements.
            if (string.IsNullOrEmpty(characterMask)) { return new Regex(""); }

            string regExp;

            regExp = "^" + characterMask + "$";

            // A mask with no wildcard is anchored with ^...$ and wrapped in word boundaries, so
            // "AB" matches only the whole name "AB". Other regex characters in the mask are not
            // escaped and keep their regex meaning.
            if (regExp.IndexOf('#') == -1 && regExp.IndexOf('*') == -1 && regExp.IndexOf('?') == -1)
            {
                return new Regex(@"\b" + regExp + @"\b");
            }

            // Wildcards are mapped in order: # to one digit, ? to any single character, * to any
            // run. For example "M?#*" becomes "^M.\d.*$", which matches "MA1X" but not "MAX".
            return new Regex(regExp.Replace("#", @"\d").Replace("?", @".").Replace("*", ".*"));
        }

        #endregion

        #region Model and string ListView handling

        /// <summary>
        /// Build a list item for an element.
        /// </summary>
        /// <remarks>
        /// Create a list item for the element and add its details to the
        /// collection of subitems.
        /// </remarks>
        /// <param name="elm">
        /// The element.
        /// </param>
        private static ListViewItem GetElementListItem(GenioElement elm)
        {
            // As with models, the item is cached on the element, so status updates after import
            // are written to elm.ListItem.
            if (elm.ListItem != null)
            {
                return elm.ListItem;
            }

            var li = new ListViewItem(elm.Name) { Tag = elm };

            // The dimension column reads "Type (n faces)" for triangulations, and "Type (3D)" or
            // "Type (nD)" for strings, where nD means Dimension is 0.
            var dimensions = elm.ElementType + " (";

            // Every branch adds four subitems, so SubItems[4] is the status column that Read
            // writes after import.
            if (elm.ElementType == GenioElementType.Triangulation)
            {
                li.SubItems.Add("");
                if (elm is GenioTriangulation triag)
                {
                    dimensions = triag.TriangulationOption != null ?
                        dimensions + triag.TriangulationOption.NumTriangles.ToString(CultureInfo.InvariantCulture) + " faces)" :
                        dimensions + "0 faces)";

                    li.SubItems.Add(dimensions);
                }
                else
                {
                    li.SubItems.Add(dimensions + "null)");
                }
                li.SubItems.Add("");
                li.SubItems.Add("");
            }
            else
            {
                if (elm.StringOption != null)
                {
                    li.SubItems.Add(elm.StringOption.Subreference);

                    dimensions = (elm.StringOption.Dimension == 0) ?
                        dimensions + "nD)" :
                        dimensions + elm.StringOption.Dimension.ToString(CultureInfo.InvariantCulture) + "D)";

                    li.SubItems.Add(dimensions);

                    if (elm.ElementType == GenioElementType.GroundShot)
                    {
                        li.SubItems.Add(elm.StringOption.ContourLevel.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        li.SubItems.Add(string.Empty);
                    }
                    li.SubItems.Add("");
                }
                else
                {
                    li.SubItems.Add("");
                    li.SubItems.Add(dimensions + "null)");
                    li.SubItems.Add("");
                    li.SubItems.Add("");
                }
            }

            // Image precedence: invalid (0) overrides unsupported (1), which overrides plain (2);
            // selected (3) is applied last and overrides all three.
            li.ImageIndex = 2;

            if (!elm.IsSupported)
            {
                li.ForeColor = SystemColors.GrayText;
                li.ImageIndex = 1;
            }

            if (!elm.IsValid)
            {
                li.ForeColor = SystemColors.GrayText;
                li.ImageIndex = 0;
            }

            if (elm.IsSelected)
            {
                li.Checked = true;
                li.ImageIndex = 3;
            }
            else
            {
                li.Checked = false;
            }

            elm.ListItem = li;

            return li;
        }

        /// <summary>
        /// Fills the elements ListView control.
        /// </summary>
        /// <remarks>
        /// Creates a list view item for each string in the specified model and
        /// adds the item to the string controls collection.
        /// </remarks>
        /// <param name="mdl">
        /// The model.
        /// </param>
        private void FillElements(GenioModel mdl)
        {
            try
            {
                // updatingElements stops the AddRange of checked items from raising selection
                // toggles in lvElements_ItemCheck.
                updatingElements = true;
                statusLabel.Text = Localizer.GetString("SUICollectingElementsFor") + mdl.Name + "...";
                Application.DoEvents();

                lvElements.BeginUpdate();
                lvElements.Items.Clear();

                // Items come from the model's cached list items. hideBadElements lets the model
                // filter out bad elements.
                var elementListItems = mdl.GetElementListItems(hideBadElements);

                if (elementListItems != null && elementListItems.Length != 0)
                {
                    lvElements.Items.AddRange(elementListItems);
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Called when clicked on a column
        /// </summary>
        /// <remarks>
        /// Sorts the strings according to the column clicked.
        /// </remarks>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="ColumnClickEventArgs"/> that contains the event data.
        /// </param>
        private void lvElements_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            lvSortElements.Sort(e.Column);
        }


        /// <summary>
        /// Called when checking a string.
        /// </summary>
        /// <param name="sender">
        /// The sender,
        /// </param>
        /// <param name="e">
        /// The <see cref="ItemCheckEventArgs"/> that contains the event data.
        /// </param>
        private void lvElements_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Programmatic changes to Checked during list fills and bulk selection raise this
            // event too; skipping them keeps IsSelected and the images from being toggled twice.
            if (updatingElements) { return; }
            try
            {
                var li = lvElements.Items[e.Index];

                if (li.Tag is GenioElement genElement)
                {
                    // Imported elements are frozen by rejecting the change, which keeps the
                    // checkbox as it was.
                    if (genElement.IsUnavailable)
                        e.NewValue = e.CurrentValue; //save selection if element members unchecked
                    else
                    {
                    // Invalid or unsupported elements can never be checked, whatever the user
                    // clicks.
                    if (!genElement.IsValid || !genElement.IsSupported)
                    {
                        e.NewValue = CheckState.Unchecked;
                    }
                    else
                    {
                        // e.CurrentValue is the state before the click, so Unchecked means the
                        // element is being selected now.
                        if (e.CurrentValue == CheckState.Unchecked)
                        {
                            genElement.IsSelected = true;
                            // Element images are ordered so that the selected image is one above
                            // the plain one (2 plain, 3 selected), which lets the index be stepped
                            // by one on each toggle.
                            li.ImageIndex++;
                        }
                        else if (e.CurrentValue == CheckState.Checked)
                        {
                            genElement.IsSelected = false;
                            li.ImageIndex--;
                        }

                        // The model is refreshed through selectedModel, not through the element's
                        // own model, so this relies on the element list always showing the
                        // selected model.
                        UpdateModelSelectionStatus(selectedModel);
                    }
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Called when a string has been selected
        /// </summary>
        /// <remarks>
        /// Shows the status of the selected string
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void lvElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Status details are shown only for a single selection; a multi-selection leaves
                // the label as it is.
                if (lvElements.SelectedItems.Count == 1)
                {
                    if (lvElements.SelectedItems[0].Tag is GenioElement genElement)
                    {
                        if (!genElement.IsValid)
                        {
                            statusLabel.Text = genElement.ErrorCondition;
                            statusLabel.ForeColor = Color.Red;
                        }
                        else if (!genElement.IsSupported)
                        {
                            statusLabel.Text = Localizer.GetString("SUIElementUnsupportedType");
                            statusLabel.ForeColor = Color.Blue;
                        }
                        else
                        {
                            var statusInfo = new StringBuilder();
                            statusInfo.AppendFormat(Localizer.GetString("SUIElementWasFountAt"),
                                genElement.Name, genElement.Offset.LineNumber);
                            statusLabel.Text = statusInfo.ToString();
                            statusLabel.ForeColor = Color.Black;
                        }
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Called when clicked to select all elements
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miSelectAllElements_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                // Unlike the model menu versions, this does not call UpdateModelSelectionStatus,
                // so the model's IsSelected flag and image can lag behind.
                SelectElements(selectedModel, true, 3);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Called when clicked on select all to clear
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miDeselectAllElements_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, false, 2);

                StatusModelDetails(selectedModel);
            }
        }

        #endregion

        #region Selection handling

        /// <summary>
        /// Select all elements in all models.
        /// </summary>
        /// <param name="flag">
        /// The flag to turn on or off.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
                {
                    var genioModel = reader.Data[imdl];
                    
                    // Invalid models are skipped entirely, so their elements are never selected by
                    // bulk operations.
                    if (genioModel.IsValid)
                    {
                        SelectElements(genioModel, flag, imageIndex);
                        UpdateModelSelectionStatus(genioModel);
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements in the model.
        /// </summary>
        /// <param name="mdl">
        /// The <see cref="GenioModel"/>
        /// </param>
        /// <param name="flag">
        /// The state to set
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioModel mdl, bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            // updatingElements is raised so that setting ListItem.Checked below does not re-enter
            // lvElements_ItemCheck and flip IsSelected or step the image index a second time. If
            // an exception escapes the loop, the flag stays true and EndUpdate is skipped, so
            // later checkbox clicks are ignored.
            try
            {
                updatingElements = true;
                lvElements.BeginUpdate();

                for (var iel = 0; iel < mdl.ElementCount; iel++)
                {
                    var genioElement = mdl[iel];
                    
                    // Invalid, unsupported and already imported elements keep their state. The
                    // image index is set as an absolute value here, while ItemCheck and
                    // UpdateModelSelectionStatus step it by one, so callers pass 3 for checked and
                    // 2 for unchecked.
                    if (genioElement.IsValid && genioElement.IsSupported && !genioElement.IsUnavailable)
                    {
                        genioElement.IsSelected = flag;
                        genioElement.ListItem.Checked = flag;
                        genioElement.ListItem.ImageIndex = imageIndex;
                    }
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements of a given type in all models.
        /// </summary>
        /// <param name="elementType">
        /// The <see cref="GenioElementType"/>
        /// </param>
        /// <param name="flag">
        /// The flag to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioElementType elementType, bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
                {
                    var genioModel = reader.Data[imdl];
                    if (genioModel.IsValid)
                    {
                        SelectElements(genioModel, elementType, flag, imageIndex);
                        UpdateModelSelectionStatus(genioModel);
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements of a given type in the model.
        /// </summary>
        /// <param name="mdl">
        /// The <see cref="GenioModel"/>
        /// </param>
        /// <param name="elementType">
        /// The <see cref="GenioElementType"/>
        /// </param>
        /// <param name="flag">
        /// The state to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioModel mdl, GenioElementType elementType, bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                updatingElements = true;
                lvElements.BeginUpdate();

                for (var iel = 0; iel < mdl.ElementCount; iel++)
                {
                    var genioElement = mdl[iel];
                    
                    if (genioElement.IsValid && genioElement.IsSupported && genioElement.ElementType == elementType
                        && !genioElement.IsUnavailable)
                    {
                        genioElement.IsSelected = flag;
                        genioElement.ListItem.Checked = flag;
                        genioElement.ListItem.ImageIndex = imageIndex;
                    }
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements with names that match a mask.
        /// </summary>
        /// <param name="mask">
        /// The <see cref="string"/>
        /// </param>
        /// <param name="flag">
        /// The state to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(string mask, bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
                {
                    var genioModel = reader.Data[imdl];
                    
                    if (genioModel.IsValid)
                    {
                        SelectElements(genioModel, mask, flag, imageIndex);
                        UpdateModelSelectionStatus(genioModel);
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements in the model that match a mask.
        /// </summary>
        /// <param name="mdl">
        /// The <see cref="GenioModel"/>
        /// </param>
        /// <param name="mask">
        /// The <see cref="string"/>
        /// </param>
        /// <param name="flag">
        /// The state to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioModel mdl, string mask, bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                updatingElements = true;
                lvElements.BeginUpdate();

                for (var iel = 0; iel < mdl.ElementCount; iel++)
                {
                    var genioElement = mdl[iel];
                    
                    // A new Regex is built for every element. It is the same for the whole model
                    // and could be created once before the loop.
                    if (genioElement.IsValid && genioElement.IsSupported && RegexFromMask(mask).IsMatch(genioElement.Name)
                        && !genioElement.IsUnavailable)
                    {
                        genioElement.IsSelected = flag;
                        genioElement.ListItem.Checked = flag;
                        genioElement.ListItem.ImageIndex = imageIndex;
                    }
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        #endregion
    }
}

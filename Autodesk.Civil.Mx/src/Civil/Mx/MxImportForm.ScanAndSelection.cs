/*
 * Drives the MX import form from choosing a file to finished import: it scans the file into models
 * and elements, lets the user pick elements, then reads and builds them. StartFileScan checks the
 * file and calls Scan, which reads the content, caches one list item per model and element on the
 * data objects, and fills the model list. Picking a model fills the element list, and checkbox
 * changes, menu commands and mask or type filters all write the selection back onto the data
 * objects. Read imports what is selected, while the reader's event handlers update the log,
 * progress bar and counters, which Read then sums up. The updatingElements flag mutes
 * lvElements_ItemCheck while code sets checkboxes, and allowFormClosing blocks closing during long
 * reads.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.Mx;
using Properties = Autodesk.Civil.GenIO.Properties;

namespace Autodesk.Civil.Mx;

public partial class MxImportForm : Form
{
    /// <summary>
    /// Runs when a new file is chosen; returns early and logs an error if the file is missing or is
    /// not an MX model file, leaving only the process controls enabled.
    /// </summary>
    private void StartFileScan()
    {
        // Clear models and elements before trying to load the file. If we don't
        // clear here, there is a chance that if the load fails we'll end up
        // with the selected/hilighted model being cleared but not the elements.
        lvModels.Items.Clear();
        lvElements.Items.Clear();
        // Selection stays disabled until Scan fills the lists, so the user cannot act on stale
        // items while the file is checked.
        EnableSelectionControls(false);
        EnableProcessControls(false);

        // Make sure file exists
        if (!File.Exists(importOptions.FileName))
        {
            EnableProcessControls(true);
            LogEvent(Localizer.GetString("ErrFileDoesNotExist"));
            return;
        }

        // Make sure it's a model file
        if (!reader.IsMxModelFile(importOptions.FileName))
        {
            EnableProcessControls(true);
            LogEvent(Localizer.GetString("ErrFileNotMX"));
            return;
        }

        // Blocks form closing while the reader is busy; the finally block sets it back even if
        // Scan throws.
        allowFormClosing = false;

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

        // Scan enables selection controls on its way out, so an empty file has to switch them off
        // again here.
        if (reader.Data.ModelCount == 0)
        {
            LogEvent(Localizer.GetString("ErrNoModelsInFile"));
            EnableSelectionControls(false);
        }
    }

    /// <summary>
    /// Scans the whole file through the reader, reports how long it took, then builds and caches a
    /// list item for every model and element before showing the models.
    /// </summary>
    private void Scan()
    {
        // Reset before reading, because ErrorEventHandler sets this flag during ReadContent.
        errorsEncountered = false;
        long dataLengthRead = 0;

        try
        {
            highTimer.Start();
            dataLengthRead = reader.ReadContent();
            highTimer.Stop();
        }
        catch (MxException mxEx)
        {
            // On failure the file is closed and the error is shown, but the method carries on, so
            // the status line and whatever models were found are still shown.
            reader.CloseFile();
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            reader.CloseFile();
            new MxExceptionForm(ex).ShowDialog();
        }

        progressBar.Value = 0;
        double seconds = highTimer.ElapsedTime.Milliseconds / 1000f;
        // Throughput in characters per second; for example, 500000 characters in 0.5 seconds
        // reports 1000000.
        long lCharactersPerSecond = (long)(dataLengthRead / seconds);
        statusLabel.Text = string.Format(Localizer.GetString("SUIScanComplete"), seconds, lCharactersPerSecond);

        if (errorsEncountered)
            LogEvent(Localizer.GetString("SUIErrorsEncountered"));

        // Each call stores its new item on the model or element (ListItem), so later code can
        // check, recolour or add items, even for models that are not shown yet.
        for (int modelIndex = 0; modelIndex < reader.Data.ModelCount; modelIndex++)
        {
            var mdl = reader.Data[modelIndex];
            GetModelListItem(mdl);

            for (int ofs = 0; ofs < mdl.ElementCount; ofs++)
            {
                GetElementListItem(mdl[ofs]);
            }
        }

        // FillModels leaves out invalid models when hideBadModels is set, so the list can be empty
        // even though items were built above.
        FillModels();
        EnableSelectionControls(true);

        // Set first model in list as selected and fill its corresponding
        // elements; the list is empty when bad models are hidden and no model is valid.
        if (lvModels.Items.Count != 0)
        {
            // Selecting the item raises lvModels_SelectedIndexChanged, which fills the element
            // list for this model.
            lvModels.Items[0].Selected = true;
        }
    }

    /// <summary>
    /// Imports the selected elements: disables the UI, reads and builds through the reader, logs a
    /// summary, then marks each element that is now unavailable in the element list.
    /// </summary>
    private void Read()
    {
        // Hands the current options to Gio before reading, since ReadEventHandler checks
        // Gio.BuildGeometry while elements are read.
        Gio.OptionsImport = GetImportOptions();

        EnableSelectionControls(false);
        EnableProcessControls(false);

        allowFormClosing = false;
        statusLabel.ForeColor = Color.Black;

        // Remove Options tab (and store it, to re-add at this function 
        // end - MXCAD-919)
        tcMain.TabPages.Remove(tpOptions);
        LogEvent($"Importing selected geometry. Please wait...", ImageIndexEventOk);

        int totalSelectedElements = reader.NumberOfSelectedElements;
        int numberElementsRead = 0;
        // Counts elements skipped during build; ReadEventHandler increments it as each element is
        // read.
        warningElements = 0;

        try
        {
            Gio.AppAcad.ZoomExtents();
            highTimer.Start();
            numberElementsRead = reader.ReadData(Gio.FileName);
            highTimer.Stop();

            progressBar.Value = 0;
            double seconds = highTimer.ElapsedTime.Milliseconds / 1000f;
            int elementsPerSecond = (int)(numberElementsRead / seconds);
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIReadComplete"), seconds, elementsPerSecond);
            // Runs only after a successful ReadData; the catch blocks below skip it.
            importBuilder.RepositionProfileViews();
        }
        catch (MxException mxEx)
        {
            reader.CloseFile();

            EnableProcessControls(true);
            allowFormClosing = true;
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            reader.CloseFile();

            allowFormClosing = true;
            EnableProcessControls(true);
            new MxExceptionForm(ex).ShowDialog();
        }

        allowFormClosing = true;

        // Uses the read count against the selected count, for example "7 of 10", when
        // ReadEventHandler or ErrorEventHandler reported a failure.
        if (errorsEncountered)
            LogEvent(string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIErrorsDuringRead"), numberElementsRead, totalSelectedElements));

        // Reports how many were actually imported; with 10 selected, 10 read and 2 skipped, this
        // logs 8 of 10.
        if (warningElements != 0)
            LogEvent(string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUINotAllElementsImported"), numberElementsRead - warningElements, totalSelectedElements), ImageIndexEventWarning);

        // The success message appears only when every selected element was read and nothing failed
        // or was skipped.
        if ((totalSelectedElements == numberElementsRead) && !errorsEncountered && warningElements == 0)
            LogEvent(Localizer.GetString("SUIImportComplete"), ImageIndexEventOk);

        // Not allow checking for elements that failed to read or be imported
        updatingElements = true;

        for (int modelIndex = 0; modelIndex < reader.Data.ModelCount; modelIndex++)
        {
            var model = reader.Data[modelIndex];
            for (int elementIndex = 0; elementIndex < model.ElementCount; elementIndex++)
            {
                var element = model[elementIndex];
                // Unavailable elements are greyed and unchecked, so they cannot be selected again;
                // lvElements_ItemCheck and the SelectElements overloads skip them.
                if (element.IsUnavailable)
                {
                    element.ListItem.ForeColor = SystemColors.GrayText;
                    element.ListItem.Checked = false;
                    // A valid read with no reason for refusing to build counts as imported;
                    // anything else gets the skip text plus its reason.
                    if (element.IsValidRead && string.IsNullOrEmpty(element.CannotBuildReason))
                    {
                        element.ListItem.ImageIndex = ImageIndexElementOkImported;
                        // SubItems[4] is the last column that GetElementListItem adds empty for
                        // status text.
                        element.ListItem.SubItems[4].Text = Localizer.GetString("SUISuccessfulImport");
                    }
                    else
                    {
                        element.ListItem.ImageIndex = ImageIndexElementNotOkImported;
                        element.ListItem.SubItems[4].Text = Localizer.GetString("SUISkipBuild") + element.CannotBuildReason;
                    }
                }
            }
        }

        updatingElements = false;

        EnableSelectionControls(true);
        EnableProcessControls(true);

        // Restores Options tab
        tcMain.TabPages.Add(tpOptions);

        Gio.ActiveEditor.WriteMessage(string.Format(CultureInfo.InvariantCulture, "\n" + Localizer.GetString("MSGMXImportFinished") + "\n", Gio.FileName));
    }

    /// <summary>
    /// Logs a reader error as "offset: condition" and marks the run as failed, which Scan and Read
    /// report afterwards.
    /// </summary>
    private void ErrorEventHandler(object? sender, MxErrorEventArgs e)
    {
        LogEvent(e.FileOffset.ToString() + ": " + e.ErrorCondition);
        errorsEncountered = true;
        // Pumps pending window messages so the log and status repaint while the reader is still
        // working.
        Application.DoEvents();
    }

    private void ModelFoundEventHandler(object? sender, MxScanItemEventArgs e)
    {
        Application.DoEvents();
    }

    private void ScanProgressEventHandler(object? sender, MxProgressEventArgs e)
    {
        // Shows the file offset reached so far and moves the bar to the reported percentage.
        statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIScanningLine"), e.FileOffset);
        progressBar.Value = e.Percentage;
        Application.DoEvents();
    }

    private void ReadProgressEventHandler(object? sender, MxProgressEventArgs e)
    {
        statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIReadingElement"), e.ModelName, e.FileOffset);
        progressBar.Value = e.Percentage;
        Application.DoEvents();
    }

    private void TriangleOptimizationEventHandler(object? sender, MxTriangleOptimizerEventArgs e)
    {
        // Both counts zero marks the building stage; otherwise the optimizing message shows total
        // and current point counts.
        if (e.TotalPoints == 0 && e.CurrentPoints == 0)
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIBuildingTriangle"), e.ModelName, e.ElementName);
        else
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIOptimizingTriangle"), e.ModelName, e.ElementName, e.TotalPoints, e.CurrentPoints);
        Application.DoEvents();
    }

    /// <summary>
    /// Handles each element the reader reads: builds it in Civil 3D if it can and geometry building
    /// is on, else counts it as a skipped warning.
    /// </summary>
    private void ReadEventHandler(object? sender, MxReadEventArgs e)
    {
        var element = e.Model[e.ElementIndex];

        // MX-56: If the build target of the model is Civil3D and the selection option is to
        // build the geometries, then try to see if we can build it. Else, skip the building
        // this entity.
        if (element.CanBuild(MxBuildTarget.Civil3D) && Gio.BuildGeometry)
        {
            // A false return from BuildDispatch marks the run as failed, which Read reports as
            // errors during read.
            if (!importBuilder.BuildDispatch(e.Model, e.ElementIndex, reader))
            {
                errorsEncountered = true;
                LogReaderEvent(e.Model.Name, element.Name, element.ElementType, Localizer.GetString("SUIFailedBuildException"), ImageIndexEventError);
                Application.DoEvents();
            }
        }
        else
        {
            // Feeds the "not all elements imported" summary in Read; the element's
            // CannotBuildReason is appended to the log text.
            warningElements++;
            LogReaderEvent(e.Model.Name, element.Name, element.ElementType, Localizer.GetString("SUISkipBuild") + element.CannotBuildReason, ImageIndexEventWarning);
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Resets the status line to empty black text, clearing any red or blue error colour.
    /// </summary>
    private void StatusClear()
    {
        statusLabel.Text = string.Empty;
        statusLabel.ForeColor = Color.Black;
    }

    /// <summary>
    /// Shows how many elements are selected in the model, always in black.
    /// </summary>
    private void StatusModelDetails(MxModel mdl)
    {
        var sb = new StringBuilder();
        sb.AppendFormat(Localizer.GetString("SUISelectedElementsInModel"), mdl.SelectedElementCount, mdl.Name);
        statusLabel.Text = sb.ToString();
        statusLabel.ForeColor = Color.Black;
    }

    /// <summary>
    /// Builds the model list item once and caches it on the model, so later calls, and Remove in
    /// tsbHideBadModels_Click, get the same item back.
    /// </summary>
    private static ListViewItem GetModelListItem(MxModel mdl)
    {
        if (mdl.ListItem != null)
            return mdl.ListItem;

        var li = new ListViewItem(mdl.Name);

        // Columns after the name: valid supported, invalid and unsupported element counts.
        li.SubItems.Add(mdl.ValidSupportedElementCount.ToString(CultureInfo.InvariantCulture));
        li.SubItems.Add(mdl.InvalidElementCount.ToString(CultureInfo.InvariantCulture));
        li.SubItems.Add(mdl.UnsupportedElementCount.ToString(CultureInfo.InvariantCulture));
        li.Tag = mdl;

        // Model not currently supported
        if (!mdl.IsValid)
            li.ForeColor = SystemColors.GrayText;

        // Statuses not listed keep the default image index; each listed status picks a base icon.
        switch (mdl.Status)
        {
            case MxModelStatus.Unsupported:
            {
                li.ImageIndex = 1; // Not supported; cross-mark icon
                break;
            }
            case MxModelStatus.UnsupportedRuleGroup:
            {
                li.ImageIndex = 2;
                li.ForeColor = SystemColors.GrayText; // Gray - cannot select
                break;
            }
            case MxModelStatus.Error:
            {
                li.ImageIndex = 0; // Error; bang icon
                break;
            }
            case MxModelStatus.UnsupportedVertexGroup:
            {
                li.ImageIndex = 3;
                break;
            }
            case MxModelStatus.Unimplemented:
            {
                li.ImageIndex = 5; // Not implemented; triangle icon
                break;
            }
        }

        // The selected form of each icon is the next index up; UpdateModelSelectionStatus steps it
        // by one when selection changes.
        if (mdl.IsSelected) li.ImageIndex += 1;
        mdl.ListItem = li;
        return li;
    }

    /// <summary>
    /// Rebuilds the model list from the cached items, leaving out invalid models when hideBadModels
    /// is set.
    /// </summary>
    private void FillModels()
    {
        StatusClear();

        lvModels.BeginUpdate();
        lvModels.Items.Clear();

        for (int idx = 0; idx < reader.Data.ModelCount; idx++)
        {
            var model = reader.Data[idx];
            if (!hideBadModels || model.IsValid)
                lvModels.Items.Add(GetModelListItem(model));
        }

        lvModels.EndUpdate();
    }

    /// <summary>
    /// Keeps a model's IsSelected flag and icon in step with its element selection: selected if at
    /// least one element is selected.
    /// </summary>
    private void UpdateModelSelectionStatus(MxModel? model)
    {
        if (model == null)
            return;

        // The icon moves only when the flag changes state, so repeated calls never push the index
        // past the selected form.
        if (model.SelectedElementCount == 0)
        {
            if (model.IsSelected)
            {
                model.IsSelected = false;
                model.ListItem.ImageIndex--;
            }
        }
        else
        {
            if (!model.IsSelected)
            {
                model.IsSelected = true;
                model.ListItem.ImageIndex++;
            }
        }

        StatusModelDetails(model);
    }

    private void lvModels_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        lvSortModels.Sort(e.Column);
    }

    private void lvModels_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With no model selected, the status line, the current model and the element list are all
        // cleared.
        if (lvModels.SelectedItems.Count == 0)
        {
            StatusClear();
            selectedModel = null;
            lvElements.Items.Clear();
        }
        else
        {
            selectedModel = lvModels.SelectedItems[0].Tag as MxModel;

            if (selectedModel == null)
                return;

            // The elements are listed even for an invalid model, so its contents can be inspected.
            FillElements(selectedModel);
            if (!selectedModel.IsValid)
            {
                statusLabel.Text = selectedModel.ErrorCondition;

                var currentStatus = selectedModel.Status;
                // Error and rule-group statuses show in blue; other invalid statuses show in red.
                if (currentStatus == MxModelStatus.Error || currentStatus == MxModelStatus.UnsupportedRuleGroup)
                    statusLabel.ForeColor = Color.Blue;
                else
                    statusLabel.ForeColor = Color.Red;

                return;
            }

            StatusModelDetails(selectedModel);
        }
    }

    /// <summary>
    /// Double-clicking toggles the whole model: a model with any selected element is cleared,
    /// otherwise all its eligible elements are selected.
    /// </summary>
    private void lvModels_DoubleClick(object sender, EventArgs e)
    {
        if (selectedModel == null)
            return;

        if (selectedModel.IsSelected)
            SelectElements(selectedModel, false, ImageIndexElementOk);
        else
            SelectElements(selectedModel, true, ImageIndexElementOkSelected);

        UpdateModelSelectionStatus(selectedModel);
        StatusModelDetails(selectedModel);
    }

    /// <summary>
    /// Selects every eligible element in every valid model.
    /// </summary>
    private void miSelectAllModels_Click(object sender, EventArgs e)
    {
        SelectElements(true, ImageIndexElementOkSelected);
    }

    private void miDeselectAllModels_Click(object sender, EventArgs e)
    {
        SelectElements(false, ImageIndexElementOk);
    }

    private void miSelectAllStringsInModel_Click(object sender, EventArgs e)
    {
        if (selectedModel == null)
            return;

        SelectElements(selectedModel, true, ImageIndexElementOkSelected);
        UpdateModelSelectionStatus(selectedModel);
        StatusModelDetails(selectedModel);
    }

    private void miDeselectAllStringsInModel_Click(object sender, EventArgs e)
    {
        if (selectedModel == null)
            return;

        SelectElements(selectedModel, false, ImageIndexElementOk);
        UpdateModelSelectionStatus(selectedModel);
        StatusModelDetails(selectedModel);
    }

    /// <summary>
    /// Turns a name mask into a regex anchored to the whole name: # is one digit, ? is one
    /// character and * is any run. For example "AB#*" becomes "^AB\d.*$" and matches "AB1X" but not
    /// "ABX". An empty mask gives an empty pattern, which matches every name.
    /// </summary>
    private static Regex RegexFromMask(string characterMask)
    {
        if (string.IsNullOrEmpty(characterMask)) return new Regex("");

        string pattern = "^" + characterMask + "$";

        // A mask with no wildcard keeps its other characters as regex text and is wrapped in word
        // boundaries, so "M001" becomes \b^M001$\b.
        if (pattern.IndexOf('#') == -1 && pattern.IndexOf('*') == -1 && pattern.IndexOf('?') == -1)
            return new Regex(@"\b" + pattern + @"\b");

        return new Regex(pattern.Replace("#", @"\d").Replace("?", ".").Replace("*", ".*"));
    }

    /// <summary>
    /// Builds the element list item once and caches it on the element. Columns: name,
    /// sub-reference, type text, contour level and an empty status column that Read fills later.
    /// </summary>
    private static ListViewItem GetElementListItem(MxElement elm)
    {
        if (elm.ListItem != null)
            return elm.ListItem;

        var li = new ListViewItem(elm.Name);
        li.Tag = elm;
        string elementType = elm.ElementType.ToString() + " (";

        // Triangulations leave the sub-reference and level columns empty; for example 120 records
        // give "Triangulation (120 faces)".
        if (elm.ElementType == MxElementType.Triangulation)
        {
            li.SubItems.Add("");
            if (elm is MxTriangulation tri)
            {
                elementType = elementType + tri.NumRecords.ToString(CultureInfo.InvariantCulture) + " faces)";
                li.SubItems.Add(elementType);
            }
            else
            {
                li.SubItems.Add(elementType + "null)");
            }
            li.SubItems.Add("");
            li.SubItems.Add("");
        }
        else
        {
            li.SubItems.Add(elm.SubReference);

            // Dimension 0 shows as "nD"; dimension 3 shows as "(3D)".
            if (elm.Dimension == 0)
                elementType += "nD)";
            else
                elementType = elementType + elm.Dimension.ToString(CultureInfo.InvariantCulture) + "D)";

            li.SubItems.Add(elementType);

            if (elm.ElementType == MxElementType.Contour)
                li.SubItems.Add(elm.ContourLevel.ToString(CultureInfo.InvariantCulture));
            else
                li.SubItems.Add(string.Empty);

            li.SubItems.Add("");
        }

        // Checks are applied in order, so invalid overrides unsupported, and a selected element
        // gets the selected icon whatever came before.
        li.ImageIndex = ImageIndexElementOk; // Supported - selectable

        if (!elm.IsSupported)
        {
            li.ForeColor = SystemColors.GrayText; // Unsupported - gray
            li.ImageIndex = ImageIndexElementUnsupported;
        }

        if (!elm.IsValid)
        {
            li.ForeColor = SystemColors.GrayText; // Invalid - gray
            li.ImageIndex = ImageIndexElementInvalid;
        }

        if (elm.IsSelected)
        {
            li.Checked = true;
            li.ImageIndex = ImageIndexElementOkSelected;
        }
        else
        {
            li.Checked = false;
        }

        elm.ListItem = li;
        return li;
    }

    /// <summary>
    /// Shows the chosen model's cached element items, leaving out bad ones when hideBadElements is
    /// set; updatingElements keeps lvElements_ItemCheck quiet while items are added.
    /// </summary>
    private void FillElements(MxModel mdl)
    {
        try
        {
            updatingElements = true;

            statusLabel.Text = Localizer.GetString("SUICollectingElementsFor") + mdl.Name + "...";
            // Lets the status text paint before the list rebuild, which can take a while on large
            // models.
            Application.DoEvents();

            lvElements.BeginUpdate();
            lvElements.Items.Clear();

            var listItems = mdl.GetElementListItems(hideBadElements);
            if (listItems != null && listItems.Length != 0)
                lvElements.Items.AddRange(listItems);
            lvElements.EndUpdate();
            updatingElements = false;
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    private void lvElements_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        lvSortElements.Sort(e.Column);
    }

    /// <summary>
    /// Turns a user's checkbox click into a selection change on the element and then updates the
    /// owning model's state and icon.
    /// </summary>
    private void lvElements_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        // Code that sets Checked itself raises this event too; the flag makes those changes pass
        // through unhandled.
        if (updatingElements)
            return;

        try
        {
            ListViewItem li = lvElements.Items[e.Index];
            if (li.Tag is not MxElement elm)
                return;

            if (elm.IsUnavailable)
            {
                // Keeping the current value makes the click on an already imported element do
                // nothing.
                e.NewValue = e.CurrentValue;
                return;
            }

            if (!elm.IsValid || !elm.IsSupported)
            {
                // Invalid or unsupported elements can never become checked.
                e.NewValue = CheckState.Unchecked;
                return;
            }

            // CurrentValue is the state before the click, so Unchecked here means the item is
            // being checked; the icon steps to its selected form one index up.
            if (e.CurrentValue == CheckState.Unchecked)
            {
                elm.IsSelected = true;
                li.ImageIndex++;
            }
            else if (e.CurrentValue == CheckState.Checked)
            {
                elm.IsSelected = false;
                li.ImageIndex--;
            }

            // Uses selectedModel, because the element list only ever shows the selected model's
            // elements.
            UpdateModelSelectionStatus(selectedModel);
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// With exactly one element selected, shows its error, an unsupported notice, or its name and
    /// data offset, coloured red, blue or black.
    /// </summary>
    private void lvElements_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (lvElements.SelectedItems.Count == 1)
            {
                if (lvElements.SelectedItems[0].Tag is not MxElement elm)
                    return;

                if (!elm.IsValid)
                {
                    statusLabel.Text = elm.ErrorCondition;
                    statusLabel.ForeColor = Color.Red;
                    return;
                }

                if (!elm.IsSupported)
                {
                    statusLabel.Text = Localizer.GetString("SUIElementUnsupportedType");
                    statusLabel.ForeColor = Color.Blue;
                    return;
                }

                var sb = new StringBuilder();
                sb.AppendFormat(Localizer.GetString("SUIElementWasFountAt"), elm.Name, elm.DataOffset);
                statusLabel.Text = sb.ToString();
                statusLabel.ForeColor = Color.Black;
            }
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    private void miSelectAllElements_Click(object sender, EventArgs e)
    {
        if (selectedModel == null)
            return;

        SelectElements(selectedModel, true, ImageIndexElementOkSelected);
        UpdateModelSelectionStatus(selectedModel);
        StatusModelDetails(selectedModel);
    }

    private void miDeselectAllElements_Click(object sender, EventArgs e)
    {
        if (selectedModel == null)
            return;

        SelectElements(selectedModel, false, ImageIndexElementOk);
        UpdateModelSelectionStatus(selectedModel);
        StatusModelDetails(selectedModel);
    }

    /// <summary>
    /// Applies flag to eligible elements in every valid model and refreshes each model's icon and
    /// state.
    /// </summary>
    private void SelectElements(bool flag, int imageIndex)
    {
        statusLabel.Text = Localizer.GetString("SUISelectingElements");
        Application.DoEvents();

        try
        {
            for (int m = 0; m < reader.Data.ModelCount; m++)
            {
                var mdl = reader.Data[m];
                if (mdl.IsValid)
                {
                    SelectElements(mdl, flag, imageIndex);
                    UpdateModelSelectionStatus(mdl);
                }
            }
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// Sets the flag, checkbox and icon on each eligible element of one model; invalid, unsupported
    /// or already imported elements are left alone.
    /// </summary>
    private void SelectElements(MxModel mdl, bool flag, int imageIndex)
    {
        statusLabel.Text = Localizer.GetString("SUISelectingElements");
        Application.DoEvents();

        try
        {
            // Setting Checked directly would otherwise run lvElements_ItemCheck, which would step
            // the icon a second time.
            updatingElements = true;
            lvElements.BeginUpdate();

            for (int ofs = 0; ofs < mdl.ElementCount; ofs++)
            {
                var elm = mdl[ofs];
                if (!elm.IsValid || !elm.IsSupported || elm.IsUnavailable)
                    continue;

                elm.IsSelected = flag;
                elm.ListItem.Checked = flag;
                // The icon is set outright rather than stepped, so callers pass the plain or
                // selected icon to match flag.
                elm.ListItem.ImageIndex = imageIndex;
            }

            lvElements.EndUpdate();
            updatingElements = false;
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// Same as selecting across all valid models, but only for elements of the given type.
    /// </summary>
    private void SelectElements(MxElementType elementType, bool flag, int imageIndex)
    {
        statusLabel.Text = Localizer.GetString("SUISelectingElements");
        Application.DoEvents();

        try
        {
            for (int m = 0; m < reader.Data.ModelCount; m++)
            {
                var mdl = reader.Data[m];
                if (mdl.IsValid)
                {
                    SelectElements(mdl, elementType, flag, imageIndex);
                    UpdateModelSelectionStatus(mdl);
                }
            }
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    private void SelectElements(MxModel mdl, MxElementType elementType, bool flag, int imageIndex)
    {
        statusLabel.Text = Localizer.GetString("SUISelectingElements");
        Application.DoEvents();

        try
        {
            updatingElements = true;
            lvElements.BeginUpdate();

            for (int ofs = 0; ofs < mdl.ElementCount; ofs++)
            {
                var elm = mdl[ofs];
                // Besides the usual eligibility checks, the element type must match exactly.
                if (!elm.IsValid || !elm.IsSupported || elm.ElementType != elementType || elm.IsUnavailable)
                    continue;

                elm.IsSelected = flag;
                elm.ListItem.Checked = flag;
                elm.ListItem.ImageIndex = imageIndex;
            }

            lvElements.EndUpdate();
            updatingElements = false;
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// Mask version across all valid models; the mask rules are in RegexFromMask.
    /// </summary>
    private void SelectElements(string mask, bool flag, int imageIndex)
    {
        statusLabel.Text = Localizer.GetString("SUISelectingElements");
        Application.DoEvents();

        try
        {
            for (int m = 0; m < reader.Data.ModelCount; m++)
            {
                var mdl = reader.Data[m];
                if (mdl.IsValid)
                {
                    SelectElements(mdl, mask, flag, imageIndex);
                    UpdateModelSelectionStatus(mdl);
                }
            }
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    private void SelectElements(MxModel mdl, string mask, bool flag, int imageIndex)
    {
        statusLabel.Text = Localizer.GetString("SUISelectingElements");
        Application.DoEvents();

        try
        {
            updatingElements = true;
            lvElements.BeginUpdate();

            for (int ofs = 0; ofs < mdl.ElementCount; ofs++)
            {
                var elm = mdl[ofs];
                // The mask is turned into a regex again for each element, and the element's full
                // name must match it.
                if (!elm.IsValid || !elm.IsSupported || !RegexFromMask(mask).IsMatch(elm.Name) || elm.IsUnavailable)
                    continue;

                elm.IsSelected = flag;
                elm.ListItem.Checked = flag;
                elm.ListItem.ImageIndex = imageIndex;
            }

            lvElements.EndUpdate();
            updatingElements = false;
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// Toggles whether invalid models appear, adding or removing their cached items without
    /// rebuilding the list.
    /// </summary>
    private void tsbHideBadModels_Click(object sender, EventArgs e)
    {
        try
        {
            // If the flag is set to hide bad models, let's show all bad models
            // from the current data.
            if (hideBadModels)
            {
                lvModels.BeginUpdate();

                for (int m = 0; m < reader.Data.ModelCount; m++)
                {
                    var mdl = reader.Data[m];
                    if (mdl.IsValid)
                        continue;

                    // Shown items are added after the valid models, so they follow the file order
                    // only within that group.
                    lvModels.Items.Add(GetModelListItem(mdl));
                }

                lvModels.EndUpdate();
                hideBadModels = false;
                tsbHideBadModels.Image = Properties.Resources.Invalid_Show;
            }
            // Else, if the flag is set to show bad models, let's hide all bad 
            // models from the current data.
            else
            {
                lvModels.BeginUpdate();

                for (int m = 0; m < reader.Data.ModelCount; m++)
                {
                    var mdl = reader.Data[m];
                    if (mdl.IsValid)
                        continue;

                    // Removal works because GetModelListItem returns the same cached item that was
                    // added.
                    lvModels.Items.Remove(GetModelListItem(mdl));
                }

                lvModels.EndUpdate();
                hideBadModels = true;
                tsbHideBadModels.Image = Properties.Resources.Invalid_Hide;
            }
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// Toggles invalid or unsupported elements in the current model's list; the flag flips even
    /// with no model selected, so the next FillElements honours it.
    /// </summary>
    private void tsbHideBadElements_Click(object sender, EventArgs e)
    {
        try
        {
            // If the flag is set to hide bad element types, let's show all bad
            // element types from the current data.
            if (hideBadElements == true)
            {
                if (selectedModel != null)
                {
                    lvElements.BeginUpdate();

                    for (int i = 0; i < selectedModel.ElementCount; i++)
                    {
                        var element = selectedModel[i];
                        if (element.IsValid && element.IsSupported)
                            continue;

                        // These items go at the end of the list and are not sorted back in.
                        lvElements.Items.Add(GetElementListItem(element));
                    }

                    lvElements.EndUpdate();
                }

                hideBadElements = false;
                tsbHideBadElements.Image = Properties.Resources.Invalid_Show;
            }
            // Else, if the flag is set to show bad element types, let's hide 
            // all bad element types from the current data.
            else
            {
                if (selectedModel != null)
                {
                    lvElements.BeginUpdate();

                    for (int i = 0; i < selectedModel.ElementCount; i++)
                    {
                        var element = selectedModel[i];
                        if (element.IsValid && element.IsSupported)
                            continue;

                        lvElements.Items.Remove(GetElementListItem(element));
                    }

                    lvElements.EndUpdate();
                }

                hideBadElements = true;
                tsbHideBadElements.Image = Properties.Resources.Invalid_Hide;
            }
        }
        catch (MxException mxEx)
        {
            new MxExceptionForm(mxEx).ShowDialog();
        }
        catch (Exception ex)
        {
            new MxExceptionForm(ex).ShowDialog();
        }
    }

    /// <summary>
    /// Selects elements of the type chosen in the combo box; the first scope entry limits this to
    /// the current model, any other scope covers all valid models.
    /// </summary>
    private void tsbSelectElementsByType_Click(object sender, EventArgs e)
    {
        if (tscbSelection.SelectedIndex == 0)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, (MxElementType)tscbElementType.SelectedItem, true, ImageIndexElementOkSelected);
                // The per-model overload does not refresh model state, so it is done here; the
                // all-models overload does this itself.
                UpdateModelSelectionStatus(selectedModel);
            }
        }
        else
        {
            SelectElements((MxElementType)tscbElementType.SelectedItem, true, ImageIndexElementOkSelected);
        }
    }
}

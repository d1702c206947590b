/*
 * A modal dialog that loads the recent-file count, two startup check boxes and an ordered list of
 * image editors from ApplicationState, lets the user edit them, and writes them back on Apply or
 * OK. The editor grid is read-only, so selecting a row copies its name and path into two text
 * boxes whose Tag holds that row, and the key and Browse handlers write edits back into it. Every
 * edit sets the shared _changeMade flag and then calls OnPreferencesValidating, which sets the
 * error icons and enables Apply and OK. Apply rebuilds the editor order and editor dictionaries
 * from the grid rows, top to bottom. Rows named with the shell Edit or Open texts can be moved but
 * not renamed, repointed or removed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IconDeveloper
{
    public class PreferencesForm : Form
    {
        #region Variables

        private IContainer components;
        private GroupBox grpInterfacePrefs;
        private GroupBox grpImageEditPrefs;
        private Label labelNumRecentlyOpened;
        private NumericUpDown upDownNumFiles;
        private CheckBox checkFileAssoc;
        private CheckBox checkShowWelcome;
        private Button btnMoveDown;
        private Button btnMoveUp;
        private Button btnRemove;
        private Button btnAdd;
        private DataGridView gridEditors;
        private Label labelEditorName;
        private TextBox textEditorName;
        private Button btnBrowse;
        private Label labelFile;
        private TextBox textExeFile;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOk;
        private RichTextBox textShellExplanations;
        private DataGridViewTextBoxColumn colEditorName;
        private DataGridViewTextBoxColumn colFilename;
        private ErrorProvider errProvider;
        /// <summary>
        /// Set by each edit handler and cleared at the end of the constructor and after Apply;
        /// OnPreferencesValidating copies it into Apply's Enabled state.
        /// </summary>
        private bool _changeMade;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// components holds errProvider, which was created with that container, so disposing it
        /// also disposes the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid forbids user add, delete and in-cell edits and has MultiSelect off, so rows
        /// change only through the buttons and text boxes, and SelectedRows holds at most one row.
        /// Apply starts disabled, and OK and Cancel carry dialog results.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(
                typeof(PreferencesForm));
            this.grpInterfacePrefs = new GroupBox();
            this.checkShowWelcome = new CheckBox();
            this.checkFileAssoc = new CheckBox();
            this.upDownNumFiles = new NumericUpDown();
            this.labelNumRecentlyOpened = new Label();
            this.grpImageEditPrefs = new GroupBox();
            this.textShellExplanations = new RichTextBox();
            this.btnBrowse = new Button();
            this.labelFile = new Label();
            this.textExeFile = new TextBox();
            this.labelEditorName = new Label();
            this.textEditorName = new TextBox();
            this.gridEditors = new DataGridView();
            this.colEditorName = new DataGridViewTextBoxColumn();
            this.colFilename = new DataGridViewTextBoxColumn();
            this.btnMoveDown = new Button();
            this.btnMoveUp = new Button();
            this.btnRemove = new Button();
            this.btnAdd = new Button();
            this.btnApply = new Button();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.errProvider = new ErrorProvider(this.components);
            this.grpInterfacePrefs.SuspendLayout();
            ((ISupportInitialize)(this.upDownNumFiles)).BeginInit();
            this.grpImageEditPrefs.SuspendLayout();
            ((ISupportInitialize)(this.gridEditors)).BeginInit();
            ((ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            //
            // grpInterfacePrefs
            //
            this.grpInterfacePrefs.Controls.Add(this.checkShowWelcome);
            this.grpInterfacePrefs.Controls.Add(this.checkFileAssoc);
            this.grpInterfacePrefs.Controls.Add(this.upDownNumFiles);
            this.grpInterfacePrefs.Controls.Add(this.labelNumRecentlyOpened);
            this.grpInterfacePrefs.Location = new System.Drawing.Point(6, 0);
            this.grpInterfacePrefs.Name = "grpInterfacePrefs";
            this.grpInterfacePrefs.Size = new System.Drawing.Size(325, 96);
            this.grpInterfacePrefs.TabIndex = 0;
            this.grpInterfacePrefs.TabStop = false;
            this.grpInterfacePrefs.Text = "Interface";
            //
            // checkShowWelcome
            //
            this.checkShowWelcome.AutoSize = true;
            this.checkShowWelcome.Checked = true;
            this.checkShowWelcome.CheckState = CheckState.Checked;
            this.checkShowWelcome.ImeMode = ImeMode.NoControl;
            this.checkShowWelcome.Location = new System.Drawing.Point(20, 75);
            this.checkShowWelcome.Name = "checkShowWelcome";
            this.checkShowWelcome.Size = new System.Drawing.Size(185, 17);
            this.checkShowWelcome.TabIndex = 4;
            this.checkShowWelcome.Text = "Show Welcome Screen at startup";
            this.checkShowWelcome.UseVisualStyleBackColor = true;
            this.checkShowWelcome.CheckedChanged +=
                new System.EventHandler(this.OnShowWelcomeChanged);
            //
            // checkFileAssoc
            //
            this.checkFileAssoc.AutoSize = true;
            this.checkFileAssoc.Checked = true;
            this.checkFileAssoc.CheckState = CheckState.Checked;
            this.checkFileAssoc.Location = new System.Drawing.Point(20, 52);
            this.checkFileAssoc.Name = "checkFileAssoc";
            this.checkFileAssoc.Size = new System.Drawing.Size(181, 17);
            this.checkFileAssoc.TabIndex = 3;
            this.checkFileAssoc.Text = "Check file associations at startup";
            this.checkFileAssoc.UseVisualStyleBackColor = true;
            this.checkFileAssoc.CheckedChanged +=
                new System.EventHandler(this.OnCheckFileAssocChanged);
            //
            // upDownNumFiles
            //
            this.upDownNumFiles.Location = new System.Drawing.Point(279, 18);
            this.upDownNumFiles.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.upDownNumFiles.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownNumFiles.Name = "upDownNumFiles";
            this.upDownNumFiles.Size = new System.Drawing.Size(34, 20);
            this.upDownNumFiles.TabIndex = 2;
            this.upDownNumFiles.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.upDownNumFiles.ValueChanged +=
                new System.EventHandler(this.OnNumFilesChanged);
            //
            // labelNumRecentlyOpened
            //
            this.labelNumRecentlyOpened.AutoSize = true;
            this.labelNumRecentlyOpened.Location =
                new System.Drawing.Point(17, 20);
            this.labelNumRecentlyOpened.Name = "labelNumRecentlyOpened";
            this.labelNumRecentlyOpened.Size = new System.Drawing.Size(258, 26);
            this.labelNumRecentlyOpened.TabIndex = 1;
            this.labelNumRecentlyOpened.Text =
                "Number of recently opened files to show in " +
                "File menu:\r\n(requires restart)";
            //
            // grpImageEditPrefs
            //
            this.grpImageEditPrefs.Controls.Add(this.textShellExplanations);
            this.grpImageEditPrefs.Controls.Add(this.btnBrowse);
            this.grpImageEditPrefs.Controls.Add(this.labelFile);
            this.grpImageEditPrefs.Controls.Add(this.textExeFile);
            this.grpImageEditPrefs.Controls.Add(this.labelEditorName);
            this.grpImageEditPrefs.Controls.Add(this.textEditorName);
            this.grpImageEditPrefs.Controls.Add(this.gridEditors);
            this.grpImageEditPrefs.Controls.Add(this.btnMoveDown);
            this.grpImageEditPrefs.Controls.Add(this.btnMoveUp);
            this.grpImageEditPrefs.Controls.Add(this.btnRemove);
            this.grpImageEditPrefs.Controls.Add(this.btnAdd);
            this.grpImageEditPrefs.Location = new System.Drawing.Point(6, 96);
            this.grpImageEditPrefs.Name = "grpImageEditPrefs";
            this.grpImageEditPrefs.Size = new System.Drawing.Size(325, 326);
            this.grpImageEditPrefs.TabIndex = 1;
            this.grpImageEditPrefs.TabStop = false;
            this.grpImageEditPrefs.Text = "Image Editors";
            //
            // textShellExplanations
            //
            this.textShellExplanations.BackColor = System.Drawing.SystemColors.Control;
            this.textShellExplanations.BorderStyle = BorderStyle.None;
            this.textShellExplanations.Cursor = Cursors.Default;
            this.textShellExplanations.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textShellExplanations.Location = new System.Drawing.Point(21, 218);
            this.textShellExplanations.Name = "textShellExplanations";
            this.textShellExplanations.ReadOnly = true;
            this.textShellExplanations.ScrollBars = RichTextBoxScrollBars.None;
            this.textShellExplanations.ShortcutsEnabled = false;
            this.textShellExplanations.Size = new System.Drawing.Size(297, 102);
            this.textShellExplanations.TabIndex = 11;
            this.textShellExplanations.Text = resources.GetString(
                "textShellExplanations.Text");
            //
            // btnBrowse
            //
            this.btnBrowse.ImeMode = ImeMode.NoControl;
            this.btnBrowse.Location = new System.Drawing.Point(244, 189);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(74, 23);
            this.btnBrowse.TabIndex = 10;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.OnBrowseClick);
            //
            // labelFile
            //
            this.labelFile.AutoSize = true;
            this.labelFile.ImeMode = ImeMode.NoControl;
            this.labelFile.Location = new System.Drawing.Point(18, 175);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(109, 13);
            this.labelFile.TabIndex = 9;
            this.labelFile.Text = "Editor Executable File";
            //
            // textExeFile
            //
            this.textExeFile.Location = new System.Drawing.Point(18, 191);
            this.textExeFile.Name = "textExeFile";
            this.textExeFile.Size = new System.Drawing.Size(221, 20);
            this.textExeFile.TabIndex = 8;
            this.textExeFile.KeyUp +=
                new System.Windows.Forms.KeyEventHandler(this.OnExeFileKeyUp);
            //
            // labelEditorName
            //
            this.labelEditorName.AutoSize = true;
            this.labelEditorName.Location = new System.Drawing.Point(18, 136);
            this.labelEditorName.Name = "labelEditorName";
            this.labelEditorName.Size = new System.Drawing.Size(65, 13);
            this.labelEditorName.TabIndex = 7;
            this.labelEditorName.Text = "Editor Name";
            //
            // textEditorName
            //
            this.textEditorName.Location = new System.Drawing.Point(18, 152);
            this.textEditorName.Name = "textEditorName";
            this.textEditorName.Size = new System.Drawing.Size(221, 20);
            this.textEditorName.TabIndex = 6;
            this.textEditorName.KeyUp +=
                new System.Windows.Forms.KeyEventHandler(this.OnEditorNameKeyUp);
            //
            // gridEditors
            //
            this.gridEditors.AllowUserToAddRows = false;
            this.gridEditors.AllowUserToDeleteRows = false;
            this.gridEditors.AllowUserToResizeRows = false;
            this.gridEditors.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEditors.Columns.AddRange(new DataGridViewColumn[] {
            this.colEditorName,
            this.colFilename});
            this.gridEditors.EditMode =
                DataGridViewEditMode.EditProgrammatically;
            this.gridEditors.Location = new System.Drawing.Point(18, 19);
            this.gridEditors.MultiSelect = false;
            this.gridEditors.Name = "gridEditors";
            this.gridEditors.ReadOnly = true;
            this.gridEditors.RowHeadersVisible = false;
            this.gridEditors.Size = new System.Drawing.Size(220, 110);
            this.gridEditors.TabIndex = 5;
            this.gridEditors.CellClick +=
                new System.Windows.Forms.DataGridViewCellEventHandler(
                    this.OnEditorCellClick);
            //
            // colEditorName
            //
            this.colEditorName.HeaderText = "Editor Name";
            this.colEditorName.Name = "colEditorName";
            this.colEditorName.ReadOnly = true;
            //
            // colFilename
            //
            this.colFilename.HeaderText = "Filename";
            this.colFilename.Name = "colFilename";
            this.colFilename.ReadOnly = true;
            this.colFilename.Width = 150;
            //
            // btnMoveDown
            //
            this.btnMoveDown.Location = new System.Drawing.Point(244, 106);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(74, 23);
            this.btnMoveDown.TabIndex = 4;
            this.btnMoveDown.Text = "Move Down";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.OnMoveDownClick);
            //
            // btnMoveUp
            //
            this.btnMoveUp.Location = new System.Drawing.Point(244, 77);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(74, 23);
            this.btnMoveUp.TabIndex = 3;
            this.btnMoveUp.Text = "Move Up";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.OnMoveUpClick);
            //
            // btnRemove
            //
            this.btnRemove.Location = new System.Drawing.Point(244, 48);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(74, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.OnRemoveClick);
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(244, 19);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(74, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddClick);
            //
            // btnApply
            //
            this.btnApply.Anchor = 
                ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(244, 434);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.OnApplyClick);
            //
            // btnCancel
            //
            this.btnCancel.Anchor = 
                ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(163, 434);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            //
            // btnOk
            //
            this.btnOk.Anchor = 
                ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(82, 434);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkClick);
            //
            // errProvider
            //
            this.errProvider.ContainerControl = this;
            //
            // PreferencesForm
            //
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(337, 468);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.grpImageEditPrefs);
            this.Controls.Add(this.grpInterfacePrefs);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Validating += new CancelEventHandler(
                this.OnPreferencesValidating);
            this.grpInterfacePrefs.ResumeLayout(false);
            this.grpInterfacePrefs.PerformLayout();
            ((ISupportInitialize)(this.upDownNumFiles)).EndInit();
            this.grpImageEditPrefs.ResumeLayout(false);
            this.grpImageEditPrefs.PerformLayout();
            ((ISupportInitialize)(this.gridEditors)).EndInit();
            ((ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
        }

        public PreferencesForm()
        {
            InitializeComponent();

            // upDownNumFiles and checkFileAssoc do not rely on the
            // ImageEditors dictionary, so they will match exactly what's
            // in store
            this.upDownNumFiles.Value =
                ApplicationState.State.NumberOfRecentFiles;
            this.checkFileAssoc.Checked =
                ApplicationState.State.CheckFileAssociationsAtStartup;
            this.checkShowWelcome.Checked =
                ApplicationState.State.ShowSplashScreenOnStartup;

            // first add in the default editors, "Edit" and "Open", because
            // the Edit is always the first in the list.
            foreach (System.Collections.Generic.KeyValuePair<int,string> kvp in
                ApplicationState.State.GetEditorOrder())
            {
                // Shell rows take their program text from resources rather than from the editor
                // dictionary. Any other name is shown only when the dictionary still has it, so
                // order entries without an editor are dropped.
                if (kvp.Value == Properties.Resources.ShellEditText)
                {
                    this.gridEditors.Rows.Add(
                        Properties.Resources.ShellEditText,
                        Properties.Resources.ShellEditExeText);
                }
                else if (kvp.Value == Properties.Resources.ShellOpenText)
                {
                    this.gridEditors.Rows.Add(
                        Properties.Resources.ShellOpenText,
                        Properties.Resources.ShellOpenExeText);
                }
                else if (ApplicationState.State.ImageEditorDictionaryContainsKey(
                    kvp.Value))
                {
                    this.gridEditors.Rows.Add(kvp.Value,
                        ApplicationState.State.GetImageEditorFileName(kvp.Value));
                }
            }

            // An empty stored order falls back to the two shell rows, Edit first.
            if (gridEditors.Rows.Count == 0)
            {
                // for now, only Edit and Open editors are in the system
                gridEditors.Rows.Add(
                    Properties.Resources.ShellEditText,
                    Properties.Resources.ShellEditExeText);
                gridEditors.Rows.Add(
                    Properties.Resources.ShellOpenText,
                    Properties.Resources.ShellOpenExeText);
            }

            // Simulating a click on row 0 fills the text boxes and sets their Tag. Without it,
            // textEditorName would be enabled with a null Tag, and the key handlers dereference
            // that Tag.
            this.OnEditorCellClick(this.gridEditors,
                new DataGridViewCellEventArgs(0, 0));
            this.gridEditors.Rows[0].Selected = true;

            // The assignments above fire the change handlers, which can set the flag. For example,
            // a stored CheckFileAssociationsAtStartup of false unchecks the box, and
            // OnCheckFileAssocChanged then marks a change. Clearing the flag here keeps Apply
            // disabled on an untouched dialog.
            _changeMade = false;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Also called directly with column 0 by the constructor, Add and Remove; only RowIndex is
        /// read. A header click gives RowIndex -1, which skips loading a row but still recomputes
        /// the enabled states from the current text.
        /// </summary>
        private void OnEditorCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                DataGridViewRow row = this.gridEditors.Rows[e.RowIndex];
                this.textEditorName.Text = row.Cells[0].Value.ToString();
                this.textEditorName.Tag = row;
                this.textExeFile.Text = row.Cells[1].Value.ToString();
                this.textExeFile.Tag = row;

                gridEditors.ClearSelection();
                row.Selected = true;
            }

            // A shell row locks the name box, the path box, Browse and Remove, so shell entries
            // keep their names and can't be deleted. Move Up and Move Down stay available.
            this.textEditorName.Enabled = this.textExeFile.Enabled =
                this.btnBrowse.Enabled = this.btnRemove.Enabled =
                this.textEditorName.Text != Properties.Resources.ShellEditText &&
                this.textEditorName.Text != Properties.Resources.ShellOpenText;
        }

        /// <summary>
        /// The trimmed name is written back only for non-shell rows, and only when it is neither a
        /// shell name nor already a key in the saved ImageEditors setting. Validation runs either
        /// way, so the error icon follows the text.
        /// </summary>
        private void OnEditorNameKeyUp(object sender, KeyEventArgs e)
        {
            if (this.textEditorName.Enabled)
            {
                // Tag is the row last loaded by OnEditorCellClick, so typing edits that row even
                // if the grid selection has moved.
                DataGridViewRow row =
                    this.textEditorName.Tag as DataGridViewRow;
                string curEditorName = this.textEditorName.Text.Trim();

                // This check looks at the saved settings only. Duplicates among unsaved grid rows
                // are caught later by EditorNameExists in OnPreferencesValidating.
                if (curEditorName != Properties.Resources.ShellEditText &&
                    curEditorName != Properties.Resources.ShellOpenText 
                    &&
                    !Properties.Settings.Default.ImageEditors.ContainsKey(
                    textEditorName.Text.Trim()))
                {
                    row.Cells[0].Value = this.textEditorName.Text.Trim();
                    _changeMade = true;
                }
            }

            OnPreferencesValidating(sender, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// The typed path is written to the row only while it names an existing file, so a
        /// half-typed path leaves the row's previous value in place.
        /// </summary>
        private void OnExeFileKeyUp(object sender, KeyEventArgs e)
        {
            if (this.textExeFile.Enabled)
            {
                DataGridViewRow row =
                    this.textExeFile.Tag as DataGridViewRow;
                string curExeFilename = this.textExeFile.Text.Trim();

                if (System.IO.File.Exists(curExeFilename))
                {
                    row.Cells[1].Value = this.textExeFile.Text.Trim();
                    _changeMade = true;
                }
            }

            OnPreferencesValidating(sender, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Also called directly by nearly every handler with a throwaway CancelEventArgs; e.Cancel
        /// is never set. A local copy of _changeMade lets an error disable Apply without losing the
        /// pending change, so Apply comes back once the error is fixed.
        /// </summary>
        private void OnPreferencesValidating(Object sender,
            CancelEventArgs e)
        {
            bool changeMade = _changeMade;
            bool enableOkButton = true;

            // The name is rejected when it equals a shell name or appears in more than one grid
            // row. A disabled box, meaning a shell row is selected, is never flagged.
            if (this.textEditorName.Enabled &&
                (this.textEditorName.Text.Trim() ==
                    Properties.Resources.ShellEditText ||
                    this.textEditorName.Text.Trim() ==
                    Properties.Resources.ShellOpenText ||
                    EditorNameExists(textEditorName.Text.Trim())))
            {
                changeMade = false;
                enableOkButton = false;
                this.errProvider.SetError(textEditorName,
                    Properties.Resources.EditorNameErrorProviderText);
                this.errProvider.SetIconAlignment(this.textEditorName,
                    ErrorIconAlignment.MiddleLeft);
            }
            else
            {
                this.errProvider.SetError(this.textEditorName,
                    string.Empty);
            }

            // The path is flagged only while the box is enabled and the trimmed text is not an
            // existing file.
            if (this.textExeFile.Enabled &&
                (this.textExeFile.Text.Trim() !=
                    Properties.Resources.ShellEditExeText || this.textExeFile.Text.Trim() !=
                    Properties.Resources.ShellOpenExeText) &&
                !System.IO.File.Exists(this.textExeFile.Text.Trim()))
            {
                changeMade = false;
                enableOkButton = false;
                this.errProvider.SetError(this.textExeFile,
                    Properties.Resources.EditorFilenameErrorProviderText);
                this.errProvider.SetIconAlignment(this.textExeFile,
                    ErrorIconAlignment.MiddleLeft);
            }
            else
            {
                this.errProvider.SetError(this.textExeFile,
                    string.Empty);
            }

            // Apply needs both a pending change and no errors. OK needs only no errors, since it
            // applies whatever is there.
            this.btnApply.Enabled = changeMade;
            this.btnOk.Enabled = enableOkButton;
        }

        /// <summary>
        /// Counts rows whose name equals editorName. More than one is required because the row
        /// being edited can already hold the typed name, which on its own is not a duplicate.
        /// </summary>
        private bool EditorNameExists(string editorName)
        {
            int count = 0;
            
            foreach (DataGridViewRow row in this.gridEditors.Rows)
            {
                if (row.Cells[0].Value.ToString() == editorName)
                    count++;
            }
            
            return count > 1;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // The grid may drop the constructor's selection when its handle is made (Mono does),
            // and the Remove and Move handlers read SelectedRows[0].
            this.gridEditors.Rows[0].Selected = true;

            // Runs validation once the form is shown, so the error icons and button states match
            // the loaded row.
            OnPreferencesValidating(this,
                new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Writes all three simple settings and both editor dictionaries every time, whether or not
        /// they changed.
        /// </summary>
        private void OnApplyClick(Object sender, EventArgs e)
        {
            // change key/value pairs after apply
            ApplicationState.State.CheckFileAssociationsAtStartup =
                this.checkFileAssoc.Checked;
            ApplicationState.State.NumberOfRecentFiles =
                (int)this.upDownNumFiles.Value;
            ApplicationState.State.ShowSplashScreenOnStartup =
                this.checkShowWelcome.Checked;

            System.Collections.Generic.Dictionary<int, string>
                newImageEditorOrderDictionary =
                    new System.Collections.Generic.Dictionary<int, string>();
            System.Collections.Generic.Dictionary<string, string>
                newImageEditorDictionary =
                    new System.Collections.Generic.Dictionary<string, string>();
            string editorName;
            foreach (DataGridViewRow row in this.gridEditors.Rows)
            {
                editorName = row.Cells[0].Value.ToString();

                // The order dictionary is keyed by row index, so grid order from 0 upward becomes
                // the stored editor order. Shell rows appear here but not in the editor
                // dictionary.
                newImageEditorOrderDictionary.Add(row.Index, editorName);
                if (editorName != Properties.Resources.ShellEditText &&
                    editorName != Properties.Resources.ShellOpenText)
                {
                    // Dictionary.Add throws ArgumentException for a repeated name, so the
                    // non-shell rows must have distinct names by this point.
                    newImageEditorDictionary.Add(editorName,
                        row.Cells[1].Value.ToString());
                }
            }

            ApplicationState.State.UpdateImageEditorOrderDictionary(
                newImageEditorOrderDictionary);
            ApplicationState.State.UpdateImageEditorDictionary(
                newImageEditorDictionary);

            // Revalidating after clearing the flag turns Apply off again.
            _changeMade = false;
            OnPreferencesValidating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Edits not yet applied are dropped, while anything already applied stays in
        /// ApplicationState.
        /// </summary>
        private void OnCancelClick(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK also has DialogResult.OK, so Apply runs and the dialog closes even when nothing
        /// changed.
        /// </summary>
        private void OnOkClick(Object sender, EventArgs e)
        {
            // make any changes not yet applied
            this.OnApplyClick(sender, e);
            this.Close();
        }

        private void OnNumFilesChanged(Object sender, EventArgs e)
        {
            // Marks a change only when the value differs from the stored one. Moving back to the
            // stored value does not clear the flag.
            if (this.upDownNumFiles.Value !=
                ApplicationState.State.NumberOfRecentFiles)
            {
                _changeMade = true;
                OnPreferencesValidating(sender, new CancelEventArgs());
            }
        }

        private void OnCheckFileAssocChanged(Object sender, EventArgs e)
        {
            // The condition is false only when the box is checked and the stored value is also
            // true. For example, with stored true, unchecking marks a change, and checking again
            // leaves the flag set.
            if (!this.checkFileAssoc.Checked ||
                !ApplicationState.State.CheckFileAssociationsAtStartup)
            {
                _changeMade = true;
                OnPreferencesValidating(sender, new CancelEventArgs());
            }
        }

        private void OnShowWelcomeChanged(Object sender, EventArgs e)
        {
            if (!this.checkShowWelcome.Checked ||
                !ApplicationState.State.ShowSplashScreenOnStartup)
            {
                _changeMade = true;
                OnPreferencesValidating(sender, new CancelEventArgs());
            }
        }

        /// <summary>
        /// The new row's name is the file name without its extension, so choosing a path ending in
        /// paint.exe adds a row named paint. Rows.Add returns the new index, which is then loaded
        /// as if clicked.
        /// </summary>
        private void OnAddClick(Object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            dlg.Filter = Properties.Resources.ExeFileFilterText;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                int curIndex = this.gridEditors.Rows.Add(
                    System.IO.Path.GetFileNameWithoutExtension(
                        dlg.FileName),
                    dlg.FileName);
                OnEditorCellClick(this.gridEditors,
                    new DataGridViewCellEventArgs(0, curIndex));
                _changeMade = true;
            }
            // Validation runs even when the dialog was cancelled, which leaves the buttons as they
            // were.
            dlg.Dispose();

            OnPreferencesValidating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Reads SelectedRows[0], so a row must be selected. OnLoad and the other handlers keep
        /// exactly one row selected.
        /// </summary>
        private void OnRemoveClick(Object sender, EventArgs e)
        {
            int previousIndex = this.gridEditors.SelectedRows[0].Index;
            this.gridEditors.Rows.Remove(this.gridEditors.SelectedRows[0]);

            // This selects the row that moved into the freed index, as a click on it would, so the
            // text boxes point at it and lock for a shell row. When the last row was removed, it
            // selects the new last row instead. For example, with 4 rows, removing index 3
            // selects index 2.
            if (previousIndex < this.gridEditors.Rows.Count)
            {
                OnEditorCellClick(this.gridEditors, new DataGridViewCellEventArgs(0, previousIndex));
            }
            else
            {
                OnEditorCellClick(this.gridEditors, new DataGridViewCellEventArgs(0, this.gridEditors.Rows.Count - 1));
            }
            _changeMade = true;
            OnPreferencesValidating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Removing the row and inserting it at index - 1 swaps it with the row above. For example,
        /// a row at index 2 is removed and reinserted at 1. The text box Tags still reference the
        /// same row object, so later edits follow it.
        /// </summary>
        private void OnMoveUpClick(Object sender, EventArgs e)
        {
            DataGridViewRow row = this.gridEditors.SelectedRows[0];
            int index = row.Index;

            if (index > 0)
            {
                this.gridEditors.Rows.Remove(row);
                // inserting in this manner causes insertion before item _at_ index
                this.gridEditors.Rows.Insert(index - 1, row);
                this.gridEditors.ClearSelection();
                row.Selected = true;
                _changeMade = true;
                OnPreferencesValidating(sender, new CancelEventArgs());
            }
        }

        /// <summary>
        /// The last row is skipped by the guard. For example, with 4 rows and index 1, removal
        /// leaves 3 rows, and inserting at 2 places the row after its former neighbour.
        /// </summary>
        private void OnMoveDownClick(Object sender, EventArgs e)
        {
            DataGridViewRow row = this.gridEditors.SelectedRows[0];
            int index = row.Index;

            if (index < this.gridEditors.Rows.Count - 1)
            {
                this.gridEditors.Rows.Remove(row);
                if (index < this.gridEditors.Rows.Count)
                {
                    // inserting in this manner causes insertion before
                    // item _at_ index
                    this.gridEditors.Rows.Insert(index + 1, row);
                }
                else
                {
                    // if last string, then just add it
                    this.gridEditors.Rows.Add(row);
                }
                this.gridEditors.ClearSelection();
                row.Selected = true;
                _changeMade = true;
                OnPreferencesValidating(sender, new CancelEventArgs());
            }
        }

        /// <summary>
        /// The chosen path is written to both the text box and the Tag row without a File.Exists
        /// check, since OpenFileDialog by default only returns existing files. A change is marked
        /// only when the new path differs from the current text.
        /// </summary>
        private void OnBrowseClick(Object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory =
                Environment.GetFolderPath(
                    Environment.SpecialFolder.ProgramFiles);
            dlg.Filter = Properties.Resources.ExeFileFilterText;

            if (dlg.ShowDialog(this) == DialogResult.OK && this.textExeFile.Text.Trim() != dlg.FileName)
            {
                this.textExeFile.Text = dlg.FileName;
                (this.textExeFile.Tag as DataGridViewRow).Cells[1].Value = dlg.FileName;
                _changeMade = true;
                OnPreferencesValidating(sender, new CancelEventArgs());
            }
            dlg.Dispose();
        }

        #endregion
    }
}

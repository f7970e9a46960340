/*
 * A Windows Forms editor for an annotated flight document: a header (author, date, title,
 * categories, description, linked igc track) plus an ordered list of annotations, each with a time
 * window, a text and an optional photo. A document is either built from an igc file, which seeds
 * five default annotations, or loaded from an ipl XML file; saving runs on a separate thread into
 * a chosen folder. The annotations list, the index field and the tree nodes are shared state: tree
 * rows mirror the list one to one, and the editor shows annotations[index]. Edits in the editor
 * are written back by buttonUpdate_Click before the selection moves, before saving and before the
 * document is replaced. The dirtyAnno flag tracks the editor, dirtyForm the whole document, and
 * formDirtyCheck asks before unsaved changes are dropped.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Xml;
using AFBuilder.Properties;
using UtilLib;

namespace AFBuilder
{
    /// <summary>
    /// AFBuilder Main Form
    /// </summary>
    public class AFBForm : Form
    {
        /// <summary>
        /// Holds the annotations in display order; position i here is node i of treeView1, so every
        /// reorder or delete rebuilds the tree.
        /// </summary>
        internal ArrayList annotations = new ArrayList(); // of IPLInfo
        /// <summary>
        /// Position of the annotation shown in the editor, or -1 when there is none; moved by tree
        /// selection, Add, Delete and the move buttons.
        /// </summary>
        private int     index=-1;
        /// <summary>
        /// Default folder offered by the save dialog; emptied on reset and set to the folder of an
        /// opened ipl file.
        /// </summary>
        internal String iplDirectory="";
        /// <summary>
        /// Full path of the linked igc track; also shown as the tooltip of textIGC.
        /// </summary>
        internal String igcfile="";
        /// <summary>
        /// Set by edits to the header fields and by any change to the list; formDirtyCheck consults
        /// it before the document is discarded.
        /// </summary>
        internal bool   dirtyForm=false;
        /// <summary>
        /// True while the editor holds changes not yet written into annotations[index];
        /// buttonUpdate_Click does nothing while it is false.
        /// </summary>
        internal bool   dirtyAnno=false;
        /// <summary>
        /// Handed to the saving thread as addValidator each time a save starts.
        /// </summary>
        public  bool    htmlWithValidator; // generate html with validator check box
        /// <summary>
        /// Reader of the igc file used to create the current document; loadIgcFile takes the pilot,
        /// glider and key flight times from it.
        /// </summary>
        private IGCReader igcreader;

        private IContainer components;
        private TextBox textKommentar;
        private Label label1;
        private Button buttonAdd;
        private SaveFileDialog saveFileDialog1;
        private Button buttonDelete;
        private Label label4;
        private Label label5;
        private Label label6;
        private OpenFileDialog openFileDialog1;
        private Label label7;
        private Label label8;
        private TreeView treeView1;
        private GroupBox gboxAnno;
        private DateTimePicker dateTimeVon;
        private Label label9;
        private DateTimePicker dateTimeBis;
        private Button buttonDown;
        private Button buttonUp;
        private Label label10;
        private Label label11;
        private TextBox textBild;
        private Button buttonIGC;
        private Button buttonImg;
        private PictureBox pbxPreview;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private TextBox textBildPath;
        internal TextBox textIGC;
        private Label label3;
        internal TextBox textFullComment;
        internal TextBox textBoxCats;
        internal TextBox textBoxTitel;
        internal TextBox textAutor;
        internal TextBox textDatum;
        internal Label labelSaving;
        private Button buttonClear;
        private Button buttonImgClear;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private GroupBox gBoxHeader;
        private ToolTip toolTip1;
        private Label labelImgText;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="parms">paramters from commandline</param>
        public AFBForm(String[] parms)
        {
            InitializeComponent();
            SetDesktopLocation(DesktopBounds.Width - Width, 20);
            Console.Out.WriteLine("AFBForm Parms.Length:"+parms.Length);
            // Expects a switch followed by a path; with fewer arguments the form opens with no
            // document and its groups disabled.
            if (parms.Length >= 2)
            {
                Console.Out.WriteLine("AFBForm parms: "+parms[0]+" / "+parms[1]);
                // A path given with "%20" for spaces is turned back into a normal path before it
                // is checked and opened.
                parms[1] = parms[1].Replace("%20", " ");
                initFromParameters(parms);
            }
        }

        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="ownerForm">owner</param>
        public AFBForm( Form ownerForm )
        {
            // Opens with no document loaded; the caller can preset the save folder with
            // setIplDirectory.
            InitializeComponent();
            Owner = ownerForm;
            SetDesktopLocation( DesktopBounds.Width - Width, 20 );
        }

        /// <summary>
        /// Something changed in the form
        /// </summary>
        private void textAny_TextChanged(object sender, EventArgs e)
        {
            dirtyForm = true;
        }

        /// <summary>
        /// select igc file
        /// </summary>
        private void buttonIGC_Click(object sender, EventArgs e)
        {
            // fileFromDialog runs the unsaved-changes check first, so choosing another track can
            // be refused or cancelled.
            String fName = fileFromDialog("IGC (*.igc)|*.igc", "");
            if (fName == null) return;
            FileInfo file = new FileInfo(fName);
            igcfile = file.FullName;
            // The extension is searched in lower case so "Flight.IGC" also works, but the cut is
            // taken from the original name, giving "Flight".
            textIGC.Text = file.Name.Substring(0, file.Name.ToLower().IndexOf(".igc"));
            toolTip1.SetToolTip(textIGC, igcfile);
        }

        /// <summary>
        /// Add new annotation
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (textKommentar.Text == null ||
                textKommentar.Text.Equals(""))
            {
                MessageBox.Show("No Annotation Text added");
                return;
            }
            // The new annotation goes right after the selected one and becomes selected; with
            // nothing selected, index -1 becomes 0. Example: 3 entries with index 1 puts the new
            // one at position 2.
            index++;
            annotations.Insert(index, iplFromScreen());
            dirtyForm = true;
            buildTree();
        }

        /// <summary>
        /// Update dirty annotation
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Also called with null arguments from other methods to flush the editor, so it must
            // stay silent when there is nothing to save.
            if (index < 0 || index >= annotations.Count || !dirtyAnno) return;
            annotations[index] = iplFromScreen();
            // Only the text of the existing node changes, so the tree keeps its selection without
            // a rebuild.
            treeView1.Nodes[index].Text = treeText((IPLInfo)annotations[index]);
            dirtyAnno = false;
            dirtyForm = true;
        }

        /// <summary>
        /// Delete seleced annotation
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (index < 0 || index >= annotations.Count) return;
            annotations.RemoveAt(index);
            // Selection moves to the previous entry; deleting entry 0 leaves -1, which buildTree
            // raises to 0 if entries remain.
            index--;
            dirtyForm = true;
            buildTree();
        }

        /// <summary>
        /// Clear annotation
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            textKommentar.Text = "";
            DateTime time = DateTime.Now;
            // Subtracting the time of day gives today's midnight, so both pickers show 00:00;
            // iplFromScreen stores an end of 00:00 as an empty end time.
            DateTime date = time - time.TimeOfDay;
            dateTimeVon.Value = date;
            dateTimeBis.Value = date;
            setImageData(null);
        }

        /// <summary>
        /// Also wired to ValueChanged of both time pickers, so any change to the time window marks
        /// the editor dirty as well.
        /// </summary>
        private void textKommentar_TextChanged(object sender, EventArgs e)
        {
            dirtyAnno = true;
        }

        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Runs while index still points to the old entry, so the pending edit lands on the
            // annotation being left.
            buttonUpdate_Click(null, null); // save current annotation, if dirty
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node's position is the list position, because the tree is built in list order.
            index = treeView1.Nodes.IndexOf(e.Node);
            fillAnnotation(index);
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Entry 0 cannot move up; the entry is removed and reinserted one place earlier, and
            // the index follows it so it stays selected.
            if (index <= 0 || index >= annotations.Count) return;
            IPLInfo ipl = (IPLInfo)annotations[index];
            annotations.RemoveAt(index);
            annotations.Insert(index - 1, ipl);
            index--;
            dirtyForm = true;
            buildTree();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            // The last entry, at Count - 1, cannot move down.
            if (index < 0 || index >= annotations.Count - 1) return;
            IPLInfo ipl = (IPLInfo)annotations[index];
            annotations.RemoveAt(index);
            annotations.Insert(index + 1, ipl);
            index++;
            dirtyForm = true;
            buildTree();
        }

        private void buttonImg_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = @"Image Files(*.PNG;*.JPEG;*.JPG;*.GIF)|*.PNG;*.JPG;*.JPEG;*.GIF|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            // This path bypasses fileFromDialog, so no unsaved-changes check happens before
            // choosing an image.
            if (!openFileDialog1.ShowDialog().Equals(DialogResult.Cancel))
            {
                String imgPath = openFileDialog1.FileName;
                setImageData(imgPath);
                // setImageData has just set dirtyAnno, so this call always writes the new image
                // into the selected annotation.
                buttonUpdate_Click(null, null); // save changes
            }
        }

        /// <summary>
        /// User wnats to close the window (perhaps);
        /// </summary>
        private void AFBForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The visible saving label means the save thread is still running; closing is refused
            // until it is hidden.
            if (labelSaving.Visible) {
                e.Cancel = true;
                return;
            }
            // Cancelling the unsaved-changes question keeps the form open.
            if (!formDirtyCheck()) e.Cancel = true;
        }

        private void buttonImgClear_Click(object sender, EventArgs e)
        {
            // Clearing also sets dirtyAnno, so the following update removes the image from the
            // selected annotation.
            setImageData(null);
            buttonUpdate_Click(null, null); // save changes
        }

        /// <summary>
        /// Start saving the IPL File and all images
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flushed first so the saving thread sees the latest editor contents.
            buttonUpdate_Click(null, null); // save current annotation, if dirty
            // The label is shown before the folder dialog opens, so closing the form is blocked
            // from this point; every exit path has to hide it again.
            labelSaving.Visible = true;
            FolderBrowserDialog dir = new FolderBrowserDialog();
            dir.ShowNewFolderButton = true;
            dir.Description = "Select Save Path";
            dir.SelectedPath = iplDirectory;
            if(dir.ShowDialog().Equals(DialogResult.Cancel)) 
            {
                labelSaving.Visible = false;
                return;
            }
            // A trailing separator is added so the saving thread can append file names directly.
            String ipldir = dir.SelectedPath + Path.DirectorySeparatorChar;

            // The thread gets this form and the folder and runs saveAFlight; the method returns at
            // once while the save goes on in the background.
            AFBThread obj = new AFBThread(this, ipldir);
            obj.addValidator=htmlWithValidator;
            ThreadStart start = new ThreadStart(obj.saveAFlight);
            Thread t = new Thread( start);
            t.Start();
        }

        /// <summary>
        /// Hiding the label is what allows the form to close again.
        /// </summary>
        public void hideSavingLabel()
        {
            labelSaving.Visible = false;
        }

        private delegate void SetViewCallback();

        /// <summary>
        /// Safe to call from the saving thread: when called off the UI thread, Invoke runs
        /// hideSavingLabel on the UI thread and waits for it.
        /// </summary>
        public void threadCallback()
        {
            if (labelSaving.InvokeRequired)
            {
                SetViewCallback d = new SetViewCallback(hideSavingLabel);
                Invoke(d);
            }
            else
                hideSavingLabel();

        }

        /// <summary>
        /// Open existing ipl document
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null name means the user kept unsaved changes or cancelled the dialog.
            String fname = fileFromDialog("IGC Replay (*.ipl)|*.ipl", "");
            if (fname == null) return;
            openFromIpl(fname);
        }

        /// <summary>
        /// New document from selected igc-file
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String fname = fileFromDialog("IGC (*.igc)|*.igc", "");
            if (fname == null) return;
            // Passing null makes newFromIgc read the file itself.
            newFromIgc(fname, null);
        }

        /// <summary>
        /// File exit -> close form
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// init values from command line parameters
        /// </summary>
        private void initFromParameters(String[] parms)
        {
            // The switch is case-sensitive and the extension must appear after the first
            // character; any other combination is ignored.
            if (parms[0].Equals("-IGC") && parms[1].IndexOf(".igc") > 0)
            {
                newFromIgc(parms[1], null);
            }
            else if (parms[0].Equals("-ANF") && parms[1].IndexOf(".ipl") > 0)
                openFromIpl(parms[1]);
        }

        /// <summary>
        /// Reset Form and open document from xml-ipl file.
        /// Check for sure.
        /// </summary>
        private void openFromIpl(String file)
        {
            // Reset comes first so nothing from the previous document survives; no unsaved-changes
            // check is made here.
            formReset();

            // The folder of the opened file, without a trailing separator, becomes the default
            // path of the save dialog.
            iplDirectory = Path.GetDirectoryName(file);
            // The header fields are filled from the parsed document; each assignment fires
            // textAny_TextChanged, which is why the dirty flags are cleared afterwards.
            XmlDocument xml = XMLHelper.fromXmlFile(file);
            IPLDocument ipl = new IPLDocument(xml);
            annotations = ipl.getIPLAnnotations();
            textBoxTitel.Text = ipl.getTitle();
            textFullComment.Text = ipl.getFullComment();
            textIGC.Text = ipl.getIgcAttribute("Url");
            igcfile = ipl.getIgcAttribute("Source");
            // Double separators in the stored category list become single ones before it is shown.
            textBoxCats.Text = ipl.getCats().Replace(";;",";");
            textAutor.Text = ipl.getAuthor();
            textDatum.Text = ipl.getDate();
            // When the document holds no Source attribute, the Url value is used as the igc path.
            if (igcfile.Equals("")) igcfile = textIGC.Text;
            // Only a lower-case ".igc" is cut from the displayed name here.
            if (textIGC.Text.IndexOf(".igc") > 0)
                textIGC.Text = textIGC.Text.Substring(0,textIGC.Text.IndexOf(".igc"));
            
            toolTip1.SetToolTip(textIGC, igcfile);

            // buildTree selects this first annotation and fills the editor from it; with no
            // annotations the index stays -1, so Add inserts at 0.
            index = Math.Min(0, annotations.Count - 1);
            // Cleared after all fields are filled, so a freshly opened document counts as
            // unchanged.
            dirtyForm = false;
            dirtyAnno = false;

            buildTree();
            formEnable(true);
        }

        /// <summary>
        /// Check for sure, reset Form, generate new document from igc-file.
        /// </summary>
        private void newFromIgc(String file, IGCReader igc)
        {
            // Any previous document is dropped; if the read below fails, the form stays reset.
            formReset();

            FileInfo fileInfo = new FileInfo(file);
            igcfile = fileInfo.FullName;
            textIGC.Text = fileInfo.Name.Substring(0, fileInfo.Name.ToLower().IndexOf(".igc"));
            toolTip1.SetToolTip(textIGC, igcfile);
            // A reader handed in is used as is; otherwise the file is read here, and a return of 0
            // counts as a failed read.
            if (igc!=null) igcreader = igc;
            else
            {
                igcreader = new IGCReader();
                if (igcreader.readIGCFile(igcfile) == 0)
                {
                    MessageBox.Show("The file " + igcfile + " could not be read.\n" +
                                    "Probably not a valid igc-file.");
                    // Leaves without calling formEnable, so the groups keep whatever enabled state
                    // they had.
                    return;
                }
            }
            // Cleared before loadIgcFile, which marks the new document dirty itself because it has
            // never been saved.
            dirtyAnno = false;
            dirtyForm = false;
            loadIgcFile();
            formEnable(true);
        }

        /// <summary>
        /// show FileDialog and return path and file
        /// </summary>
        private String fileFromDialog(String filter, String name)
        {
            // Returns null both when the user keeps unsaved changes and when the dialog is
            // cancelled; callers take null as abort.
            if (!formDirtyCheck()) return null;
            openFileDialog1.Filter = filter;
            openFileDialog1.FileName = name;
            if (openFileDialog1.ShowDialog().Equals(DialogResult.Cancel))
                return null;
            return openFileDialog1.FileName;
        }

        /// <summary>
        /// Make a new document with default values from igc-file
        /// </summary>
        private void loadIgcFile()
        {
            // Each field assignment fires textAny_TextChanged, so dirtyForm is already set by the
            // time this method ends.
            textAutor.Text    = igcreader.strPilot.Trim();
            textDatum.Text    = igcreader.igcDate.ToLongDateString();
            textFullComment.Text = "Flight with " + igcreader.strGliderID.Trim()
                                   + " (" + igcreader.strGlider.Trim() + ") ...";
            textBoxTitel.Text  = "Title";
            textBoxCats.Text   = "Cat1;Cat2";

            // start
            IPLInfo ipl = new IPLInfo();
            // Each default annotation spans five minutes from its event time, formatted as hours
            // and minutes. Example: a start at 10:02 gives "10:02" to "10:07".
            ipl.date = igcreader.startDate;
            ipl.timeStart = igcreader.startDate.ToString("HH:mm");
            ipl.timeEnd = (igcreader.startDate + TimeSpan.FromMinutes(5)).ToString("HH:mm");
            ipl.comment = "Start from ...";
            // After formReset the index is -1, so the five entries land at positions 0 to 4.
            index++;
            annotations.Insert(index, ipl);

            // max alt
            ipl = new IPLInfo();
            ipl.date = igcreader.maxAltDate;
            ipl.timeStart = igcreader.maxAltDate.ToString("HH:mm");
            ipl.timeEnd = (igcreader.maxAltDate + TimeSpan.FromMinutes(5)).ToString("HH:mm");
            ipl.comment = "Maximum Altitude ...";
            index++;
            annotations.Insert(index, ipl);

            // max climb
            ipl = new IPLInfo();
            ipl.date = igcreader.maxClimbDate;
            ipl.timeStart = igcreader.maxClimbDate.ToString("HH:mm");
            ipl.timeEnd = (igcreader.maxClimbDate + TimeSpan.FromMinutes(5)).ToString("HH:mm");
            ipl.comment = "Best Climbrate ...";
            index++;
            annotations.Insert(index, ipl);

            // max sink
            ipl = new IPLInfo();
            ipl.date = igcreader.maxSinkDate;
            ipl.timeStart = igcreader.maxSinkDate.ToString("HH:mm");
            ipl.timeEnd = (igcreader.maxSinkDate + TimeSpan.FromMinutes(5)).ToString("HH:mm");
            ipl.comment = "Strongest sink  ...";
            index++;
            annotations.Insert(index, ipl);

            // landing
            ipl = new IPLInfo();
            ipl.date = igcreader.endDate;
            ipl.timeEnd = igcreader.endDate.ToString("HH:mm");
            // The landing window ends at the landing time and starts five minutes before it.
            ipl.timeStart = (igcreader.endDate - TimeSpan.FromMinutes(5)).ToString("HH:mm");
            ipl.comment = "Landing at ...";
            index++;
            annotations.Insert(index, ipl);

            // sort and fill Treeview
            annotations.Sort(new IplinfoCompare());
            buildTree();
            dirtyForm = true;
        }

        /// <summary>
        /// Fill annotation text boxes with data from list
        /// </summary>
        private void fillAnnotation(int i)
        {
            // Setting the text and picker values fires the change handlers; dirtyAnno is reset at
            // the end so just showing an entry is not an edit.
            IPLInfo ipl = (IPLInfo)annotations[i];
            textKommentar.Text = ipl.comment;
            DateTime time = DateTime.Now;
            DateTime date = time - time.TimeOfDay;
            TimeSpan tspan = TimeSpan.Parse(ipl.timeStart);
            // Only the time of day is stored, so it is placed on today's date. Example: "14:30"
            // shows as today at 14:30.
            dateTimeVon.Value = date + tspan;
            if (ipl.timeEnd != null)
            {
                try
                {
                    // An empty end time, which iplFromScreen writes for 00:00, fails to parse and
                    // falls back to midnight, so it shows 00:00 again; a null end leaves the
                    // picker unchanged.
                    tspan = TimeSpan.Parse(ipl.timeEnd);
                }
                catch (FormatException )
                {
                    tspan = TimeSpan.Zero;
                }
                dateTimeBis.Value = date + tspan;
            }
            setImageData(ipl.sourcePath);
            dirtyAnno = false;
        }

        /// <summary>
        /// Unsaved changes ? Continue anyway ?
        /// </summary>
        private bool formDirtyCheck()
        {
            // A pending edit of the shown annotation is written back first, so it counts too. The
            // question is asked only when something changed. Answering OK discards those changes.
            buttonUpdate_Click(null, null); // save current annotation, if dirty
            if (dirtyForm && MessageBox.Show("Unsaved changes ! Continue anyway ?", "Annotated Flights",
                                             MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return false;
            return true;
        }

        /// <summary>
        /// Enable or disable Form stuff
        /// </summary>
        private void formEnable(bool enable)
        {
            // Both groups and Save start disabled in InitializeComponent and are enabled once a
            // document has been created or opened.
            gboxAnno.Enabled  = enable;
            gBoxHeader.Enabled = enable;
            saveToolStripMenuItem.Enabled = enable;
        }

        /// <summary>
        /// reset all user inputs in GUI
        /// </summary>
        private void formReset()
        {
            textAutor.Text = "";
            textBild.Text = "";
            textBildPath.Text = "";
            textDatum.Text = "";
            textBoxTitel.Text = "";
            textBoxCats.Text = "";
            textFullComment.Text = "";
            textKommentar.Text = "";
            // A fresh list replaces the old one, and index -1 makes buildTree show an empty tree.
            annotations = new ArrayList();
            index = -1;
            igcfile = "";
            iplDirectory = "";
            buildTree();
            // Clearing the header boxes fires textAny_TextChanged, so the flag is reset
            // afterwards.
            dirtyForm = false;
        }

        /// <summary>
        /// make IPLInfo object from values in GUI
        /// </summary>
        private IPLInfo iplFromScreen()
        {
            IPLInfo ipl   = new IPLInfo();
            // Only hours and minutes are kept; the date part of the pickers is dropped.
            ipl.timeStart = dateTimeVon.Value.ToString("HH:mm");
            ipl.timeEnd   = dateTimeBis.Value.ToString("HH:mm");
            // An end at midnight is stored as an empty string, meaning no end time.
            if (ipl.timeEnd.Equals("00:00"))
                ipl.timeEnd = "";
            ipl.comment   = textKommentar.Text;
            // Photo fields are filled only when an image name is present; otherwise they are left
            // unassigned.
            if (!textBild.Text.Equals("")) {
                ipl.type = "Photo";
                ipl.uri = textBild.Text;
                ipl.sourcePath = textBildPath.Text;
            }
            return ipl;
        }

        /// <summary>
        /// Build Treeview: Annotation List
        /// </summary>
        private void buildTree()
        {
            // Cleared first so the BeforeSelect fired by setting SelectedNode below cannot write
            // the editor contents over the entry at index.
            dirtyAnno = false;
            // Mono's Clear moves the selection node by node; AfterSelect would move the index with
            // it and fill the editor from a list that may no longer hold those notes.
            treeView1.AfterSelect -= treeView1_AfterSelect;
            treeView1.Nodes.Clear();
            treeView1.AfterSelect += treeView1_AfterSelect;
            if (annotations.Count > 0)
            {
                foreach (IPLInfo ipl in annotations)
                {
                    treeView1.Nodes.Add(new TreeNode(treeText(ipl)));
                }
                // Raises -1 to 0 so a non-empty list always has a selection, for example after
                // deleting entry 0.
                index = Math.Max(index, 0);
                treeView1.SelectedNode = treeView1.Nodes[index];
                // Called directly so the editor is filled whether or not AfterSelect fired for the
                // new node.
                fillAnnotation(index);
            }
        }

        private String treeText(IPLInfo info)
        {
            // Example: times "10:02" and "10:07" with comment "Start from ..." give "10:02 - 10:07
            // Start from ......"; comments longer than 35 characters are cut to 35 before "..." is
            // added.
            return info.timeStart + " - " + info.timeEnd + "   " +
                       info.comment.Substring(0, Math.Min(35, info.comment.Length))
                       + "...";
        }

        /// <summary>
        /// Add Image Data to respective Text Fields. <br/>
        /// File will be loadad to check for existance.
        /// </summary>
        /// <param name="file">Absolute image file</param>
        private void setImageData(String file)
        {
            // Marks the editor dirty in every case, clearing included, so callers can write the
            // change back with buttonUpdate_Click.
            dirtyAnno = true;
            if (file != null && !file.Equals(""))
            {
                try
                {
                    FileInfo fi = new FileInfo(file);
                    textBildPath.Text = fi.FullName;
                    textBild.Text = fi.Name;
                    // The file is loaded both for the preview and to check that it exists. The
                    // previous preview image is disposed once replaced.
                    Image old = pbxPreview.Image;
                    pbxPreview.Image = Image.FromFile(file);
                    if (old != null) old.Dispose();
                }
                catch (Exception ex)
                {
                    // On failure the path is kept and the name is taken after the last backslash,
                    // for example "a.jpg" from "C:\pics\a.jpg"; the previous preview stays
                    // visible.
                    textBildPath.Text = file;
                    textBild.Text = file.Substring(file.LastIndexOf('\\')+1);
                    MessageBox.Show("Imagefile not available:\n" +
                                    ex.Message, "Error");
                }
            }
            else
            {
                textBildPath.Text = "";
                textBild.Text = "";
                // The old preview image is disposed before the reference is dropped.
                if (pbxPreview.Image != null) pbxPreview.Image.Dispose();
                pbxPreview.Image = null;
            }
            toolTip1.SetToolTip(textBild, textBildPath.Text);
        }

        /// <summary>
        /// set Directory of Ipl File (do not use constructor parameters /2010)
        /// </summary>
        public void setIplDirectory(String dir) { iplDirectory = dir; }


        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the tooltip component, before the base
            // class disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: header text boxes mark the document dirty, the
        /// comment box and both pickers mark the editor dirty, and the tree reports selection
        /// changes. The tree starts with a placeholder "Annotations" node that stays until
        /// buildTree first runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Annotations");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AFBForm));
            this.textKommentar = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textFullComment = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.textIGC = new System.Windows.Forms.TextBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxCats = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTitel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textAutor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.gboxAnno = new System.Windows.Forms.GroupBox();
            this.labelImgText = new System.Windows.Forms.Label();
            this.buttonImgClear = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonImg = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBild = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTimeBis = new System.Windows.Forms.DateTimePicker();
            this.dateTimeVon = new System.Windows.Forms.DateTimePicker();
            this.textBildPath = new System.Windows.Forms.TextBox();
            this.pbxPreview = new System.Windows.Forms.PictureBox();
            this.buttonIGC = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelSaving = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textDatum = new System.Windows.Forms.TextBox();
            this.gBoxHeader = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gboxAnno.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPreview)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.gBoxHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // textKommentar
            // 
            this.textKommentar.Location = new System.Drawing.Point(73, 163);
            this.textKommentar.Multiline = true;
            this.textKommentar.Name = "textKommentar";
            this.textKommentar.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textKommentar.Size = new System.Drawing.Size(328, 92);
            this.textKommentar.TabIndex = 8;
            this.textKommentar.TextChanged += new System.EventHandler(this.textKommentar_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Time From";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(6, 163);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(55, 22);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // textFullComment
            // 
            this.textFullComment.Location = new System.Drawing.Point(134, 81);
            this.textFullComment.Multiline = true;
            this.textFullComment.Name = "textFullComment";
            this.textFullComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textFullComment.Size = new System.Drawing.Size(267, 62);
            this.textFullComment.TabIndex = 4;
            this.textFullComment.TextChanged += new System.EventHandler(this.textAny_TextChanged);
            // 
            // textIGC
            // 
            this.textIGC.BackColor = System.Drawing.Color.Linen;
            this.textIGC.Location = new System.Drawing.Point(6, 37);
            this.textIGC.Name = "textIGC";
            this.textIGC.ReadOnly = true;
            this.textIGC.Size = new System.Drawing.Size(104, 20);
            this.textIGC.TabIndex = 0;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(6, 191);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(55, 23);
            this.buttonDelete.TabIndex = 11;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(131, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Description";
            // 
            // textBoxCats
            // 
            this.textBoxCats.Location = new System.Drawing.Point(422, 81);
            this.textBoxCats.Multiline = true;
            this.textBoxCats.Name = "textBoxCats";
            this.textBoxCats.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCats.Size = new System.Drawing.Size(207, 62);
            this.textBoxCats.TabIndex = 5;
            this.textBoxCats.TextChanged += new System.EventHandler(this.textAny_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(419, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Categories (;)";
            // 
            // textBoxTitel
            // 
            this.textBoxTitel.Location = new System.Drawing.Point(422, 37);
            this.textBoxTitel.Name = "textBoxTitel";
            this.textBoxTitel.Size = new System.Drawing.Size(207, 20);
            this.textBoxTitel.TabIndex = 3;
            this.textBoxTitel.TextChanged += new System.EventHandler(this.textAny_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(419, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Title";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // textAutor
            // 
            this.textAutor.Location = new System.Drawing.Point(134, 37);
            this.textAutor.Name = "textAutor";
            this.textAutor.Size = new System.Drawing.Size(109, 20);
            this.textAutor.TabIndex = 1;
            this.textAutor.TextChanged += new System.EventHandler(this.textAny_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(134, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Author";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(246, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "Date";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.Bisque;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.HotTracking = true;
            this.treeView1.Location = new System.Drawing.Point(73, 19);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Annotations";
            treeNode1.Text = "Annotations";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView1.Size = new System.Drawing.Size(328, 93);
            this.treeView1.TabIndex = 23;
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // gboxAnno
            // 
            this.gboxAnno.Controls.Add(this.labelImgText);
            this.gboxAnno.Controls.Add(this.buttonImgClear);
            this.gboxAnno.Controls.Add(this.buttonClear);
            this.gboxAnno.Controls.Add(this.buttonImg);
            this.gboxAnno.Controls.Add(this.label11);
            this.gboxAnno.Controls.Add(this.textBild);
            this.gboxAnno.Controls.Add(this.label10);
            this.gboxAnno.Controls.Add(this.buttonDown);
            this.gboxAnno.Controls.Add(this.buttonUp);
            this.gboxAnno.Controls.Add(this.label9);
            this.gboxAnno.Controls.Add(this.dateTimeBis);
            this.gboxAnno.Controls.Add(this.dateTimeVon);
            this.gboxAnno.Controls.Add(this.treeView1);
            this.gboxAnno.Controls.Add(this.label1);
            this.gboxAnno.Controls.Add(this.textKommentar);
            this.gboxAnno.Controls.Add(this.buttonAdd);
            this.gboxAnno.Controls.Add(this.buttonDelete);
            this.gboxAnno.Controls.Add(this.textBildPath);
            this.gboxAnno.Controls.Add(this.pbxPreview);
            this.gboxAnno.Enabled = false;
            this.gboxAnno.Location = new System.Drawing.Point(12, 203);
            this.gboxAnno.Name = "gboxAnno";
            this.gboxAnno.Size = new System.Drawing.Size(651, 271);
            this.gboxAnno.TabIndex = 24;
            this.gboxAnno.TabStop = false;
            this.gboxAnno.Text = "Annotations";
            // 
            // labelImgText
            // 
            this.labelImgText.AutoSize = true;
            this.labelImgText.Location = new System.Drawing.Point(439, 84);
            this.labelImgText.Name = "labelImgText";
            this.labelImgText.Size = new System.Drawing.Size(0, 13);
            this.labelImgText.TabIndex = 38;
            // 
            // buttonImgClear
            // 
            this.buttonImgClear.Location = new System.Drawing.Point(583, 234);
            this.buttonImgClear.Name = "buttonImgClear";
            this.buttonImgClear.Size = new System.Drawing.Size(46, 22);
            this.buttonImgClear.TabIndex = 37;
            this.buttonImgClear.Text = "Clear";
            this.buttonImgClear.UseVisualStyleBackColor = true;
            this.buttonImgClear.Click += new System.EventHandler(this.buttonImgClear_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(6, 220);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(55, 23);
            this.buttonClear.TabIndex = 36;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonImg
            // 
            this.buttonImg.Location = new System.Drawing.Point(529, 234);
            this.buttonImg.Name = "buttonImg";
            this.buttonImg.Size = new System.Drawing.Size(46, 22);
            this.buttonImg.TabIndex = 34;
            this.buttonImg.Text = "Select";
            this.buttonImg.UseVisualStyleBackColor = true;
            this.buttonImg.Click += new System.EventHandler(this.buttonImg_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(419, 220);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 33;
            this.label11.Text = "Image File";
            // 
            // textBild
            // 
            this.textBild.BackColor = System.Drawing.Color.Linen;
            this.textBild.Location = new System.Drawing.Point(422, 234);
            this.textBild.Name = "textBild";
            this.textBild.ReadOnly = true;
            this.textBild.Size = new System.Drawing.Size(101, 20);
            this.textBild.TabIndex = 32;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(33, 13);
            this.label10.TabIndex = 30;
            this.label10.Text = "move";
            // 
            // buttonDown
            // 
            this.buttonDown.Image = global::AFBuilder.Properties.Resources.arrow_down;
            this.buttonDown.Location = new System.Drawing.Point(18, 69);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(28, 23);
            this.buttonDown.TabIndex = 28;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Image = global::AFBuilder.Properties.Resources.arrow_up;
            this.buttonUp.Location = new System.Drawing.Point(18, 40);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(28, 23);
            this.buttonUp.TabIndex = 27;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(187, 122);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Time To";
            // 
            // dateTimeBis
            // 
            this.dateTimeBis.CustomFormat = "HH:mm";
            this.dateTimeBis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeBis.Location = new System.Drawing.Point(190, 138);
            this.dateTimeBis.MaxDate = new System.DateTime(2111, 2, 23, 0, 0, 0, 0);
            this.dateTimeBis.MinDate = new System.DateTime(1970, 2, 6, 0, 0, 0, 0);
            this.dateTimeBis.Name = "dateTimeBis";
            this.dateTimeBis.ShowUpDown = true;
            this.dateTimeBis.Size = new System.Drawing.Size(59, 20);
            this.dateTimeBis.TabIndex = 25;
            this.dateTimeBis.Value = new System.DateTime(2008, 2, 7, 0, 0, 0, 0);
            this.dateTimeBis.ValueChanged += new System.EventHandler(this.textKommentar_TextChanged);
            // 
            // dateTimeVon
            // 
            this.dateTimeVon.CustomFormat = "HH:mm";
            this.dateTimeVon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeVon.Location = new System.Drawing.Point(73, 138);
            this.dateTimeVon.MaxDate = new System.DateTime(2111, 2, 23, 0, 0, 0, 0);
            this.dateTimeVon.MinDate = new System.DateTime(1970, 2, 6, 0, 0, 0, 0);
            this.dateTimeVon.Name = "dateTimeVon";
            this.dateTimeVon.ShowUpDown = true;
            this.dateTimeVon.Size = new System.Drawing.Size(57, 20);
            this.dateTimeVon.TabIndex = 24;
            this.dateTimeVon.Value = new System.DateTime(2008, 2, 7, 0, 0, 0, 0);
            this.dateTimeVon.ValueChanged += new System.EventHandler(this.textKommentar_TextChanged);
            // 
            // textBildPath
            // 
            this.textBildPath.Location = new System.Drawing.Point(422, 245);
            this.textBildPath.Name = "textBildPath";
            this.textBildPath.ReadOnly = true;
            this.textBildPath.Size = new System.Drawing.Size(59, 20);
            this.textBildPath.TabIndex = 35;
            this.textBildPath.Visible = false;
            // 
            // pbxPreview
            // 
            this.pbxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbxPreview.Location = new System.Drawing.Point(422, 19);
            this.pbxPreview.Name = "pbxPreview";
            this.pbxPreview.Size = new System.Drawing.Size(207, 188);
            this.pbxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxPreview.TabIndex = 26;
            this.pbxPreview.TabStop = false;
            // 
            // buttonIGC
            // 
            this.buttonIGC.Location = new System.Drawing.Point(6, 65);
            this.buttonIGC.Name = "buttonIGC";
            this.buttonIGC.Size = new System.Drawing.Size(55, 22);
            this.buttonIGC.TabIndex = 25;
            this.buttonIGC.Text = "change";
            this.buttonIGC.UseVisualStyleBackColor = true;
            this.buttonIGC.Click += new System.EventHandler(this.buttonIGC_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(675, 24);
            this.menuStrip1.TabIndex = 27;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // labelSaving
            // 
            this.labelSaving.AutoSize = true;
            this.labelSaving.Image = global::AFBuilder.Properties.Resources.loading;
            this.labelSaving.Location = new System.Drawing.Point(39, 101);
            this.labelSaving.MinimumSize = new System.Drawing.Size(22, 22);
            this.labelSaving.Name = "labelSaving";
            this.labelSaving.Size = new System.Drawing.Size(22, 22);
            this.labelSaving.TabIndex = 28;
            this.labelSaving.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "IGC File";
            // 
            // textDatum
            // 
            this.textDatum.Location = new System.Drawing.Point(249, 37);
            this.textDatum.Name = "textDatum";
            this.textDatum.Size = new System.Drawing.Size(152, 20);
            this.textDatum.TabIndex = 31;
            this.textDatum.TextChanged += new System.EventHandler(this.textAny_TextChanged);
            // 
            // gBoxHeader
            // 
            this.gBoxHeader.Controls.Add(this.label3);
            this.gBoxHeader.Controls.Add(this.textDatum);
            this.gBoxHeader.Controls.Add(this.labelSaving);
            this.gBoxHeader.Controls.Add(this.label8);
            this.gBoxHeader.Controls.Add(this.buttonIGC);
            this.gBoxHeader.Controls.Add(this.label7);
            this.gBoxHeader.Controls.Add(this.textIGC);
            this.gBoxHeader.Controls.Add(this.textAutor);
            this.gBoxHeader.Controls.Add(this.label6);
            this.gBoxHeader.Controls.Add(this.textBoxTitel);
            this.gBoxHeader.Controls.Add(this.label5);
            this.gBoxHeader.Controls.Add(this.textBoxCats);
            this.gBoxHeader.Controls.Add(this.label4);
            this.gBoxHeader.Controls.Add(this.textFullComment);
            this.gBoxHeader.Enabled = false;
            this.gBoxHeader.Location = new System.Drawing.Point(12, 40);
            this.gBoxHeader.Name = "gBoxHeader";
            this.gBoxHeader.Size = new System.Drawing.Size(651, 152);
            this.gBoxHeader.TabIndex = 32;
            this.gBoxHeader.TabStop = false;
            this.gBoxHeader.Text = "Header";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 8000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.StripAmpersands = true;
            // 
            // AFBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 486);
            this.Controls.Add(this.gboxAnno);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.gBoxHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AFBForm";
            this.Text = "Annotated Flights Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AFBForm_FormClosing);
            this.gboxAnno.ResumeLayout(false);
            this.gboxAnno.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPreview)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gBoxHeader.ResumeLayout(false);
            this.gBoxHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}

/*
 * Drives the Annotated Flight Builder form through its controls and handlers. Each test opens an
 * AFBForm from a flight log ("-IGC") or a saved .ipl ("-ANF"), types into text boxes, selects tree
 * nodes and calls handlers by name through the Ui helpers. It then checks the annotation list, the
 * tree, dirtyForm and the files a save writes. The tests read the result of Ui.Answer as the texts
 * of the message boxes answered with the given button, so they can require one box, or a certain
 * one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AFBuilder;
using UtilLib;
using Xunit;

namespace Tests
{
    public class AFBuilderTests
    {
        /// <summary>
        /// Show raises the form's Load event, so whatever the form does on loading has happened
        /// before a test reads its controls.
        /// </summary>
        static AFBForm Start(params string[] args)
        {
            var form = new AFBForm(args);
            form.Show();
            return form;
        }

        static AFBForm NewFromIgc()
        {
            return Start("-IGC", Ui.Data("flight.igc"));
        }

        static TreeView Tree(AFBForm form)
        {
            return Ui.Get<TreeView>(form, "treeView1");
        }

        /// <summary>
        /// Writes a blank PNG of w by h pixels into dir and returns its path.
        /// </summary>
        static string Photo(string dir, int w, int h, string name = "photo.png")
        {
            string file = Path.Combine(dir, name);
            using (var bmp = new Bitmap(w, h)) bmp.Save(file, ImageFormat.Png);
            return file;
        }

        /// <summary>Saves as the Save menu does once the folder is chosen.</summary>
        static void Save(AFBForm form, string dir)
        {
            // AFBThread gets the folder with a trailing separator, and Assert.Single requires that
            // saving shows exactly one message box, which is answered OK.
            var thread = new AFBThread(form, dir + Path.DirectorySeparatorChar);
            Assert.Single(Ui.Answer("OK", thread.saveAFlight));
        }

        [Fact]
        public void NewFromIgcFillsHeaderAndProposesFiveNotes()
        {
            using (var form = NewFromIgc())
            {
                Assert.Equal("flight", form.textIGC.Text);
                Assert.Equal("Jane Doe", form.textAutor.Text);
                Assert.Equal("Flight with D-1234 (LS4) ...", form.textFullComment.Text);
                // The comments must be the five proposals made from the flight; they are compared
                // sorted because the list itself is in time order, with the start first and the
                // landing fifth.
                var notes = form.annotations.Cast<IPLInfo>().ToList();
                Assert.Equal(new[] { "Best Climbrate ...", "Landing at ...", "Maximum Altitude ...", "Start from ...", "Strongest sink  ..." },
                             notes.Select(n => n.comment).OrderBy(c => c));
                Assert.Equal(notes.OrderBy(n => n.date).Select(n => n.comment), notes.Select(n => n.comment));
                Assert.Equal("Start from ...", notes[0].comment);
                Assert.Equal("Landing at ...", notes[4].comment);
                // There is one tree node per note, and a new, unsaved flight already counts as
                // changed.
                Assert.Equal(5, Tree(form).Nodes.Count);
                Assert.True(form.dirtyForm);
            }
        }

        [Fact]
        public void NotesAreAddedChangedMovedDeletedAndGetPhotos()
        {
            string dir = Ui.TempDir();
            using (var form = NewFromIgc())
            {
                var text = Ui.Get<TextBox>(form, "textKommentar");
                // An edit in textKommentar reaches the selected note only when the selection moves
                // on, after which the node label starts with the note's start time and " - ".
                Tree(form).SelectedNode = Tree(form).Nodes[0];
                text.Text = "Changed start";
                Tree(form).SelectedNode = Tree(form).Nodes[1];
                Assert.Equal("Changed start", ((IPLInfo)form.annotations[0]).comment);
                Assert.StartsWith(((IPLInfo)form.annotations[0]).timeStart + " - ", Tree(form).Nodes[0].Text);

                // Add inserts after the selected note: with node 1 selected, the new note lands at
                // index 2 and the count goes from 5 to 6.
                text.Text = "A new note";
                Ui.Click(form, "buttonAdd_Click");
                Assert.Equal(6, form.annotations.Count);
                Assert.Equal("A new note", ((IPLInfo)form.annotations[2]).comment);
                Assert.Contains("A new note", Tree(form).Nodes[2].Text);

                // Up moves the note from index 2 to 1, and two Downs move it from 1 to 3, so the
                // selection follows the moved note.
                Ui.Click(form, "buttonUp_Click");
                Assert.Equal("A new note", ((IPLInfo)form.annotations[1]).comment);
                Ui.Click(form, "buttonDown_Click");
                Ui.Click(form, "buttonDown_Click");
                Assert.Equal("A new note", ((IPLInfo)form.annotations[3]).comment);
                Assert.Contains("A new note", Tree(form).Nodes[3].Text);

                string photo = Photo(dir, 40, 30);
                // setImageData followed by Update makes a Photo note whose uri is the bare file
                // name and whose sourcePath is the full path; ImgClear makes it a Text note again.
                Ui.Call(form, "setImageData", photo);
                Ui.Click(form, "buttonUpdate_Click");
                var note = (IPLInfo)form.annotations[3];
                Assert.Equal(new[] { "Photo", "photo.png", photo }, new[] { note.type, note.uri, note.sourcePath });
                Ui.Click(form, "buttonImgClear_Click");
                Assert.Equal("Text", ((IPLInfo)form.annotations[3]).type);

                // Delete removes the note the moves left selected, and its tree node too.
                Ui.Click(form, "buttonDelete_Click");
                Assert.Equal(5, form.annotations.Count);
                Assert.DoesNotContain(form.annotations.Cast<IPLInfo>(), n => n.comment == "A new note");
                Assert.Equal(5, Tree(form).Nodes.Count);
            }
        }

        [Fact]
        public void SaveWritesFlightPageCopiesAndTwoPhotoSizes()
        {
            string dir = Ui.TempDir();
            using (var form = NewFromIgc())
            {
                // The title and the note text carry markup characters to check escaping, and the
                // second photo's name holds %20, which the saved file name decodes to a space.
                form.textBoxTitel.Text = "R&D <i>";
                Tree(form).SelectedNode = Tree(form).Nodes[1];
                Ui.Get<TextBox>(form, "textKommentar").Text = "a<b & c";
                // This 1600 by 1200 picture must be saved as a quarter-size photo.png of 400 by
                // 300 and a half-size photo_high.png of 800 by 600.
                Ui.Call(form, "setImageData", Photo(Ui.TempDir(), 1600, 1200));
                Ui.Click(form, "buttonUpdate_Click");
                Tree(form).SelectedNode = Tree(form).Nodes[2];
                Ui.Call(form, "setImageData", Photo(Ui.TempDir(), 40, 30, "my%20photo.png"));
                Ui.Click(form, "buttonUpdate_Click");
                Save(form, dir);
                Assert.False(form.dirtyForm);
            }
            Assert.True(File.Exists(Path.Combine(dir, "my photo.png")));
            Assert.True(File.Exists(Path.Combine(dir, "my photo_high.png")));
            foreach (string f in new[] { "flight.ipl", "flight.html", "flight.igc", "anf.css", "anfweb.css", "IGCREPLAY.html", "camera.gif", "browser.gif", "utcscript.js" })
                Assert.True(File.Exists(Path.Combine(dir, f)), f);
            using (var small = Image.FromFile(Path.Combine(dir, "photo.png")))
                Assert.Equal(new Size(400, 300), small.Size);
            using (var high = Image.FromFile(Path.Combine(dir, "photo_high.png")))
                Assert.Equal(new Size(800, 600), high.Size);
            string html = File.ReadAllText(Path.Combine(dir, "flight.html"));
            // Anchors follow list position from EVENT1, so the second note, which holds the large
            // photo, is linked as EVENT2.
            Assert.Contains("IGCREPLAY.html?EVENT2", html);
            Assert.Contains("photo_high.png", html);
            // the user's texts show as written, the header's own tags stay tags
            Assert.Contains("a&lt;b &amp; c", html);
            // The title line is bold text ending in the escaped title padded by spaces, then a
            // line break.
            Assert.Matches("<b>[^<]* R&amp;D &lt;i&gt; </b><br/>", html);
        }

        [Fact]
        public void OpenedIplShowsHeaderNotesAndPhotosAsSaved()
        {
            string dir = Ui.TempDir();
            string photo = Photo(Ui.TempDir(), 40, 30);
            using (var form = NewFromIgc())
            {
                form.textBoxTitel.Text = "Über den Alpen";
                form.textBoxCats.Text = "Alps;Thermal";
                Tree(form).SelectedNode = Tree(form).Nodes[2];
                Ui.Call(form, "setImageData", photo);
                Ui.Click(form, "buttonUpdate_Click");
                Save(form, dir);
            }
            using (var form = Start("-ANF", Path.Combine(dir, "flight.ipl")))
            {
                // File/Open over the shown flight, its first note selected
                Ui.Call(form, "openFromIpl", Path.Combine(dir, "flight.ipl"));
                Assert.Equal("Über den Alpen", form.textBoxTitel.Text);
                Assert.Equal("Alps;Thermal", form.textBoxCats.Text);
                Assert.Equal("Jane Doe", form.textAutor.Text);
                Assert.Equal("flight", form.textIGC.Text);
                // iplDirectory equals the folder without the separator that Save appended.
                Assert.Equal(dir, form.iplDirectory);
                var notes = form.annotations.Cast<IPLInfo>().ToList();
                Assert.Equal(5, notes.Count);
                // Anchors run EVENT1 to EVENT5 in list order, and the photo note keeps the
                // picture's path outside the save folder, which textBildPath shows once that node
                // is selected.
                Assert.Equal(Enumerable.Range(1, 5).Select(i => "EVENT" + i), notes.Select(n => n.anchor));
                Assert.Equal("photo.png", notes[2].uri);
                Assert.Equal(photo, notes[2].sourcePath);
                Tree(form).SelectedNode = Tree(form).Nodes[2];
                Assert.Equal(photo, Ui.Get<TextBox>(form, "textBildPath").Text);
                Assert.False(form.dirtyForm);
            }
        }

        [Fact]
        public void NotesAddedToAnEmptyFlightAndEditedNotesAskBeforeClosing()
        {
            string empty = Ui.TempDir(), one = Ui.TempDir();
            using (var form = NewFromIgc())
            {
                // Five deletes leave no notes, so an .ipl without annotations is saved.
                for (int i = 0; i < 5; i++) Ui.Click(form, "buttonDelete_Click");
                Save(form, empty);
            }
            using (var form = Start("-ANF", Path.Combine(empty, "flight.ipl")))
            {
                Assert.Empty(form.annotations);
                // Add with an empty comment box shows one message and adds nothing.
                Assert.Equal("No Annotation Text added", Ui.Answer("OK", () => Ui.Click(form, "buttonAdd_Click")).Single());
                Assert.Empty(form.annotations);
                Ui.Get<TextBox>(form, "textKommentar").Text = "First note";
                Ui.Click(form, "buttonAdd_Click");
                Assert.Equal("First note", ((IPLInfo)form.annotations.Cast<IPLInfo>().Single()).comment);
                Assert.True(form.dirtyForm);
                Save(form, one);
            }
            using (var form = Start("-ANF", Path.Combine(one, "flight.ipl")))
            {
                // A freshly opened flight is unchanged, yet typing in the comment box alone makes
                // Close ask; Cancel keeps the form and OK lets it close.
                Assert.False(form.dirtyForm);
                Ui.Get<TextBox>(form, "textKommentar").Text = "Changed note";
                Assert.Single(Ui.Answer("Cancel", form.Close));
                Assert.False(form.IsDisposed);
                Ui.Answer("OK", form.Close);
            }
        }

        [Fact]
        public void UnsavedChangesAskBeforeClosingOrOpening()
        {
            using (var form = NewFromIgc())
            {
                // With unsaved changes, Close and File/Open each ask once; Cancel keeps the form
                // and its five notes, while OK closes and disposes it.
                Assert.Single(Ui.Answer("Cancel", form.Close));
                Assert.False(form.IsDisposed);
                Assert.Single(Ui.Answer("Cancel", () => Ui.Click(form, "openToolStripMenuItem_Click")));
                Assert.Equal(5, form.annotations.Count);
                Assert.Equal("Unsaved changes ! Continue anyway ?", Ui.Answer("OK", form.Close).Single());
                Assert.True(form.IsDisposed);
            }
        }
    }
}

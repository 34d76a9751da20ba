/*
 * Drives the app's option, comment, environment, master-document and progress dialogs as a user
 * would, then checks what each dialog gives back. Controls are found by name anywhere in a form's
 * control tree, then set or clicked; private handlers and methods are reached by reflection. The
 * option dialog tests hand the form a DeepCopy of a setting and compare the result with the
 * original using ==. The environment test changes the shared EnvironmentSetting instance and its
 * config folder, and resets both before it returns, so later tests start from defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using B2WordInApp.Forms;
using B2WordInApp.Forms.Controls;
using CaldaRa;
using CaldaRa.Configuration;
using CaldaRa.Setting.Option;
using CaldaRa.Setting.Option.Comment;
using Xunit;

namespace B2WordIn.Tests
{
    // 001's dialogs, made as FormMain makes them; these tests need a display (xvfb-run).
    [Collection("EnvironmentSetting")]
    public class AppDialogTests
    {
        /// <summary>
        /// Controls.Find with searchAllChildren true also searches nested containers such as tab
        /// pages and group boxes. With duplicate names the first match wins. A missing name throws
        /// IndexOutOfRangeException at [0], and a control of another type throws
        /// InvalidCastException.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        static void Click(Control root, string name)
        {
            // PerformClick raises the button's Click handler just as a mouse click does, so OK,
            // Cancel and Apply run their full store logic.
            Find<Button>(root, name).PerformClick();
        }

        // the list view's mouse click, after which the dialog updates its list buttons
        static void ClickList(FormOption form)
        {
            // The handler is private, so it is looked up by name. If it is renamed, GetMethod
            // returns null and Invoke throws NullReferenceException. Both sender and event args
            // are passed as null, so the handler must not read them.
            typeof(FormOption).GetMethod("listView_WordRepTable_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, null });
        }

        static FormOption NewOptionForm(OptionSetting setting)
        {
            // The font list is what the font combo boxes offer;
            // OptionDialogTakesEditsOnOkAndDropsThemOnCancel selects its second entry.
            var form = new FormOption(setting, new List<string> { "リュウミン", "中ゴシック" });
            // ConvertMode 0 and InstalledWordRep true leave the footnote, list and WordReplacer
            // controls unlocked. OptionDialogRules shows that 1 and false lock them.
            form.ConvertMode = 0;
            form.InstalledWordRep = true;
            // The form is shown modeless, so every caller must Dispose it.
            form.Show();
            return form;
        }

        // A setting away from the defaults in every group comes back unchanged through the
        // dialog's ReStore and Store.
        [Fact]
        public void OptionDialogGivesBackEverySettingItShows()
        {
            var s = new OptionSetting();
            // Init gives the default values; every assignment below moves at least one item away
            // from them in each of the five groups.
            s.Init();
            var g = s.GeneralSetting;
            g.LenUnit = SizeUnit.Q; g.CharDecimalNum = 1; g.IsOutComment = false; g.IsCleanUpTag = true;
            g.WordRep = true; g.WordRepMultiLine = true;
            // Two table paths check that the list keeps both entries and their order through the
            // list view.
            g.WordRepTableList.AddRange(new[] { "/x/a.txt", "/x/b.txt" });
            var st = s.StyleSetting;
            st.ImportHeadingStyleMode = ImportStyleMode.NameOnly; st.ImportParaStyleMode = ImportStyleMode.None;
            st.OverWriteParaStyle = true; st.IsOutHeadingMacro = true;
            var c = s.CharacterSetting;
            c.ImportFontMode = ImportCharMode.BaseOnB2Master; c.ReplaceSlantFont = true; c.SlantFontName = "リュウミン";
            // "Typed Font" is not in the offered font list, so the italic font combo must keep
            // typed text as well as picked items.
            c.SlantFontAngle = 15; c.ItalicFontName = "Typed Font"; c.BoldItalicAttr = true;
            var f = s.FunctionSetting;
            f.Ruby = false; f.ImpFootNoteAnother = true; f.FootNoteB2Doc = "/x/n.mcd"; f.ReduceFigure = true;
            f.ReduceFigureSize = "50 mm"; f.MathKind = B2MathKind.OpenTypeGRegular; f.LetterformK = B2MathAlphabetType.Mathematical;
            f.LetterformSigma = B2MathSigmaType.Large; f.LetterformIntegral = B2MathIntegralType.NormalUpright;
            var l = s.ListSetting;
            l.StyleUnit = ListCellStyleUnit.Row; l.ImpListAnother = true; l.ListB2Doc = "/x/l.mcd"; l.CellSizeToNum = true;
            l.RefCharSize = "9 pt"; l.Empty = ListEmpty.Size; l.EmptySize = "2 mm"; l.ReduceList = false; l.SpecifyListStyleName = true;

            // The dialog gets its own copy, so s stays an untouched reference. The check at the
            // end relies on OptionSetting's == comparing contents, because form.Setting is never
            // the object s.
            var form = NewOptionForm(s.DeepCopy());
            Click(form, "button_OK");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // ToString is the failure message, so a mismatch shows the whole returned setting.
            Assert.True(form.Setting == s, form.Setting.ToString());
            form.Dispose();
        }

        // Edits reach Setting on OK and Apply, and are dropped on Cancel; the font directory
        // remembered for the footnote document goes to the environment on OK.
        [Fact]
        public void OptionDialogTakesEditsOnOkAndDropsThemOnCancel()
        {
            var s = new OptionSetting();
            s.Init();
            // The same edits go to both forms, so the Cancel and OK outcomes differ only by the
            // button pressed.
            Action<FormOption> edit = form =>
            {
                Find<CheckBox>(form, "checkBox_CleanUpTag").Checked = true;
                Find<RadioButton>(form, "radioButton_CStyleNo").Checked = true;
                Find<CheckBox>(form, "checkBox_Bold").Checked = true;
                Find<ComboBox>(form, "comboBox_BoldFont").SelectedItem = "中ゴシック";
                Find<CheckBox>(form, "checkBox_Caption").Checked = false;
                Find<RadioButton>(form, "radioButton_LetterformIntegral4").Checked = true;
                Find<RadioButton>(form, "radioButton_HalfEmpty").Checked = true;
                Find<CheckBox>(form, "checkBox_AltText").Checked = true;
            };

            var cancelled = NewOptionForm(s.DeepCopy());
            edit(cancelled);
            // After Cancel the setting must still equal the untouched s; none of the eight edits
            // may leak through.
            Click(cancelled, "button_Cancel");
            Assert.True(cancelled.Setting == s);
            cancelled.Dispose();

            var form = NewOptionForm(s.DeepCopy());
            edit(form);
            // The title gains " *" while edits are not yet applied.
            Assert.EndsWith(" *", form.Text);
            // Apply stores the edits, disables itself and clears the " *" mark, all without
            // closing the dialog.
            Click(form, "buttonApply");
            Assert.False(Find<Button>(form, "buttonApply").Enabled);
            Assert.False(form.Text.EndsWith(" *"));
            // Checking checkBox_Bold shows up as ReplaceBoldFont already at Apply, before OK.
            Assert.True(form.Setting.CharacterSetting.ReplaceBoldFont);
            Click(form, "button_OK");
            var r = form.Setting;
            Assert.True(r.GeneralSetting.IsCleanUpTag);
            // The radio button's name does not match the stored value: radioButton_CStyleNo maps
            // to ImportCharStyleMode.None.
            Assert.Equal(ImportStyleMode.None, r.StyleSetting.ImportCharStyleMode);
            Assert.Equal("中ゴシック", r.CharacterSetting.BoldFontName);
            Assert.False(r.FunctionSetting.Caption);
            // radioButton_LetterformIntegral4 maps to BoldUpright.
            Assert.Equal(B2MathIntegralType.BoldUpright, r.FunctionSetting.LetterformIntegral);
            Assert.Equal(ListEmpty.Half, r.ListSetting.Empty);
            // checkBox_AltText maps to AltTextFigure.
            Assert.True(r.FunctionSetting.AltTextFigure);
            form.Dispose();
        }

        // The check boxes enable the controls that depend on them, the mode and WordReplacer lock
        // theirs, and the angle boxes accept only an angle within 0..359.
        [Fact]
        public void OptionDialogRules()
        {
            var s = new OptionSetting();
            s.Init();
            // The form gets s itself rather than a copy; only enabled states are read here, never
            // the stored result.
            var form = NewOptionForm(s);
            var slantFont = Find<ComboBox>(form, "comboBox_SlantFont");
            var italicAngle = Find<DomainUpDownUnit>(form, "domainUpDownUnit_ItalicAngle");
            // After Init slanting is off, so both the slant font and the angle box start disabled.
            Assert.False(slantFont.Enabled || italicAngle.Enabled);
            Find<CheckBox>(form, "checkBox_Slant").Checked = true;
            Assert.True(slantFont.Enabled && italicAngle.Enabled);

            var footNote = Find<CheckBox>(form, "checkBox_FootNote");
            var footNoteDoc = Find<TextBox>(form, "textBox_FootNoteB2Doc");
            footNote.Checked = true;
            Assert.True(footNoteDoc.Enabled);
            Find<CheckBox>(form, "checkBox_FootNoteCommand").Checked = true;
            // Checking checkBox_FootNoteCommand disables both the footnote check box and its
            // document box; unchecking it restores both.
            Assert.False(footNote.Enabled || footNoteDoc.Enabled);
            Find<CheckBox>(form, "checkBox_FootNoteCommand").Checked = false;
            Assert.True(footNote.Enabled && footNoteDoc.Enabled);
            // The ConvertMode setter applies its locks at once, without any control event. Mode 1
            // disables the footnote and list check boxes.
            form.ConvertMode = 1;
            Assert.False(footNote.Enabled || Find<CheckBox>(form, "checkBox_List").Enabled);

            Find<CheckBox>(form, "checkBox_WordRep").Checked = true;
            Assert.True(Find<Button>(form, "button_AddWordRepTable").Enabled);
            // InstalledWordRep false disables the WordRep check box and the add button, even while
            // WordRep is checked.
            form.InstalledWordRep = false;
            Assert.False(Find<CheckBox>(form, "checkBox_WordRep").Enabled || Find<Button>(form, "button_AddWordRepTable").Enabled);

            // One CancelEventArgs is reused, so the second check sees Cancel set only by the
            // second call.
            var e = new CancelEventArgs();
            // Full-width digits are accepted and rewritten as half-width with the degree unit
            // appended: "３０" becomes "30 度".
            italicAngle.Text = "３０";
            italicAngle.DomainUpDownUnit_Validating(italicAngle, e);
            Assert.False(e.Cancel);
            Assert.Equal("30 度", italicAngle.Text);
            // 400 is outside 0..359, so Validating sets Cancel, which in a live form keeps the
            // focus in the box.
            italicAngle.Text = "400 度";
            italicAngle.DomainUpDownUnit_Validating(italicAngle, e);
            Assert.True(e.Cancel);
            form.Dispose();
        }

        // The WordReplacer table list: files added (as the add button and a drop add them), moved
        // up and down, removed, and kept in that order on OK.
        [Fact]
        public void WordReplacerTableListAddsMovesAndRemovesFiles()
        {
            var s = new OptionSetting();
            s.Init();
            // WordRep is turned on so that the table list and its buttons can be enabled.
            s.GeneralSetting.WordRep = true;
            var form = NewOptionForm(s);
            // The type array picks the overload taking (List<string>, bool); a change to that
            // signature makes GetMethod return null.
            var add = typeof(FormOption).GetMethod("AddListItem", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(List<string>), typeof(bool) }, null);
            add.Invoke(form, new object[] { new List<string> { "/t/a.txt", "/t/b.txt", "/t/c.txt" }, false });
            var list = Find<DragImageDetailListView>(form, "listView_WordRepTable");
            // Adding leaves nothing selected, so the delete button starts disabled.
            Assert.False(Find<Button>(form, "button_DelWordRepTable").Enabled);

            list.Items[0].Selected = true;
            // Setting Selected alone does not update the buttons; the click handler does, so it is
            // run after every change of selection.
            ClickList(form);
            Click(form, "button_DownWordRepTable");     // b a c
            Click(form, "button_DownWordRepTable");     // b c a
            Click(form, "button_DownWordRepTable");     // at the end: unchanged
            // The old selection is cleared, so that only the item at index 1 is selected: c, in
            // the order b c a.
            list.SelectedItems.Clear();
            list.Items[1].Selected = true;
            ClickList(form);
            Click(form, "button_UpWordRepTable");       // c b a
            Click(form, "button_DelWordRepTable");      // b a
            Click(form, "button_OK");
            // Only the two remaining paths are stored, in list order.
            Assert.Equal(new[] { "/t/b.txt", "/t/a.txt" }, form.Setting.GeneralSetting.WordRepTableList);
            form.Dispose();
        }

        // Every comment genre, the object genre too, reaches the setting on OK; a feature that is
        // converted locks its row.
        [Fact]
        public void CommentDialogStoresEveryGenre()
        {
            var cs = new CommentSetting();
            cs.Init();
            var fs = new FunctionSetting();
            fs.Init();
            // Math is on and the other two are off in the FunctionSetting. This locks the Math row
            // in the object genre, while Figure stays editable.
            fs.UnderLine = false;
            fs.Figure = false;
            fs.Math = true;
            // The dialog gets a copy, so cs keeps the defaults to compare against.
            var form = new FormComment(cs.DeepCopy(), null, fs);
            form.Show();
            var genres = Find<ListBox>(form, "listBox_Genre");
            // Each genre selection rebuilds the child panel named ControlCommentChild, so it is
            // looked up again on every pass. Toggling its first enabled check box changes exactly
            // one value per genre.
            for (int i = 0; i < genres.Items.Count; i++)
            {
                genres.SelectedIndex = i;
                var child = form.Controls.Find("ControlCommentChild", true)[0];
                foreach (Control c in child.Controls)
                {
                    if (c is CheckBox && c.Enabled)
                    {
                        ((CheckBox)c).Checked = !((CheckBox)c).Checked;
                        break;
                    }
                }
            }
            // The Math check box is disabled, so the loop skipped it in the object genre.
            Assert.False(Find<CheckBox>(form, "checkBox_Math").Enabled);
            Click(form, "buttonOK");
            var r = form.Setting;
            // Each genre's setting must differ from the default, which proves that every page, not
            // just the last one shown, is stored on OK.
            Assert.True(r.Comment_Font != cs.Comment_Font);
            Assert.True(r.Comment_ExpFormat != cs.Comment_ExpFormat);
            Assert.True(r.Comment_Line != cs.Comment_Line);
            Assert.True(r.Comment_CharDecoration != cs.Comment_CharDecoration);
            Assert.True(r.Comment_Reference != cs.Comment_Reference);
            Assert.False(r.Comment_Object.Figure);
            // Math keeps the value it was given, since its locked check box was never toggled.
            Assert.True(r.Comment_Object.Math);
        }

        // The environment dialog stores the log folder and list-id form; they survive a save and a
        // load, and a dialog opened while MC-B2's version helper knows no version keeps them.
        [Fact]
        public void EnvironmentDialogKeepsItsSettingsThroughSaveAndLoad()
        {
            // 環境設定ファイルと MC-B2 のバージョンはテストのフォルダに置く
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestUtil.NewDir());
            // This loads from the new, empty config folder, so the dialog starts from whatever an
            // empty folder yields, not from a developer's settings.
            EnvironmentSetting.LoadFromXmlFile();
            var form = new FormEnvironment();
            Find<CheckBox>(form, "checkBox_LogOut").Checked = true;
            Find<TextBox>(form, "textBox_LogOutDir").Text = "/logs";
            Find<ComboBox>(form, "comboBox_ListIDChar").SelectedIndex = 3;
            Find<NumericUpDown>(form, "numericUpDown_ListIDNum").Value = 3;
            // The preview follows the two inputs. Character type index 3 with 3 digits shows four
            // sample IDs in full-width three-digit form.
            Assert.Equal("００１, ００２, ００３, ００４, ", Find<TextBox>(form, "textBox_ListIDImage").Text);
            // Store copies the dialog into EnvironmentSetting.Instance; SaveToXmlFile then writes
            // that instance into the test folder.
            form.Store();
            EnvironmentSetting.SaveToXmlFile();
            form.Dispose();

            // Reloading replaces the instance from the file. The new dialog restores from it and
            // Store writes it back, so the checks below cover file, dialog and store together.
            EnvironmentSetting.LoadFromXmlFile();
            form = new FormEnvironment();
            form.Store();
            form.Dispose();
            var env = EnvironmentSetting.Instance;
            Assert.True(env.IsOutputLog);
            Assert.Equal("/logs", env.LogOutDir);
            // Character type index 3 is stored as FullSizeNumber.
            Assert.Equal(ListStyleIDType.FullSizeNumber, env.ListStyleIDType);
            Assert.Equal(3, env.ListStyleIDDigitNum);

            // the dialog opens with its settings while the version helper is missing (a stored version skips ReStore's query)
            env.B2Version = 1;
            string helper = Path.Combine(B2WordInApp.AppUtil.GetAppPath(), "B2autoExecVersion.exe");
            // The helper is moved aside so that any attempt to run it would fail. The finally
            // block puts it back even if an assertion fails, so later tests still find it.
            File.Move(helper, helper + ".off");
            try
            {
                form = new FormEnvironment();
                Assert.Equal("/logs", Find<TextBox>(form, "textBox_LogOutDir").Text);
                form.Dispose();
            }
            finally
            {
                File.Move(helper + ".off", helper);
            }

            // the tests after this one convert with the default settings
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestUtil.NewDir());
            // This loads from a second empty folder, so the log folder and list-ID settings do not
            // carry over into later tests.
            EnvironmentSetting.LoadFromXmlFile();
        }

        // The MC-B2 dialogs: the mode, and the page values CreateDocument takes.
        [Fact]
        public void MasterDocumentDialogsGiveModeAndPage()
        {
            var mcb2 = new FormMCB2();
            mcb2.Show();
            // The EditB2Doc choice is returned as MCB2Mode.Open.
            Find<RadioButton>(mcb2, "radioButton_EditB2Doc").Checked = true;
            Click(mcb2, "buttonOK");
            Assert.Equal(MCB2Mode.Open, mcb2.Mode);

            var doc = new FormDocBasicInfo();
            doc.Show();
            // Paper index 5 gives B5, 182 by 257 mm, as the assertion below shows.
            Find<ComboBox>(doc, "comboBox_PaperLst").SelectedIndex = 5;
            Find<RadioButton>(doc, "radioButton_PaperDirH").Checked = true;
            Find<RadioButton>(doc, "radioButton_KumiDirV").Checked = true;
            // Horizontal paper with vertical typesetting disables the left binding choice.
            Assert.False(Find<RadioButton>(doc, "radioButton_TojiL").Enabled);
            Click(doc, "buttonOK");
            // The values are compared as object arrays so that one assertion reports all of them.
            // The sizes are written as 182L and 257L because boxed long values never equal boxed
            // int values.
            Assert.Equal(new object[] { "B5", 182L, 257L, true, false, false, true },
                new object[] { doc.PageType, doc.SizeW, doc.SizeH, doc.PaperDir, doc.CompDir, doc.Toji, doc.Mihiraki });

            doc = new FormDocBasicInfo();
            doc.Show();
            // A typed width that matches no paper turns the type into USER. The height stays at
            // 297 and the binding flag stays true from the dialog's starting values.
            Find<TextBox>(doc, "textBox_PageCX").Text = "200 mm";
            Click(doc, "buttonOK");
            Assert.Equal(new object[] { "USER", 200L, 297L, true }, new object[] { doc.PageType, doc.SizeW, doc.SizeH, doc.Toji });
        }

        // The progress window shows the count, refuses to close while the work runs, and closes
        // when it is told the work ended.
        [Fact]
        public void ProgressWindowClosesWhenTheWorkEnds()
        {
            var form = new FormProgress();
            // Closing the form is tied to ProcessingEnd, so the form can only be disposed through
            // the end of the work.
            form.ProcessingEnd += (s, e) => form.Close();
            // Interrupting is given a handler that does nothing.
            form.Interrupting += (s, e) => { };
            form.Show();
            // SetProgress returns the current count as text: total 10 and count 4 give "4". The
            // label shows the process name that was passed in.
            Assert.Equal("4", form.SetProgress(10, 4, "スタイル変換中"));
            Assert.Equal("スタイル変換中", Find<Label>(form, "label_CurProcess").Text);
            // With -1, 0 and null it returns an empty string.
            Assert.Equal("", form.SetProgress(-1, 0, null));
            form.Close();
            // A modeless form is normally disposed by Close; here it stays alive because the work
            // has not ended.
            Assert.False(form.IsDisposed);
            // After the end notification the close goes through and the form is disposed.
            form.RecieveEndNotification();
            Assert.True(form.IsDisposed);
        }
    }
}

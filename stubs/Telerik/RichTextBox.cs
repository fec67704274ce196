// Stand-in for the Telerik rich text editor (RadRichTextBox, its document, spell checker, command
// set and context menu; namespaces Telerik.Windows.Controls, Telerik.Windows.Controls.RichTextBoxUI
// and Telerik.Windows.Documents.*), built on the standard WPF RichTextBox. Commands that have a WPF
// editing or application command, or a plain selection change, run it; the others (tables, mail
// merge, revisions, dialogs, ...) have nothing to act on here and only carry their Enabled switch.
// The spell checker holds its dictionaries; it does not check with them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.Proofing;
using Telerik.Windows.Documents.RichTextBoxCommands;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Derives from the WPF RichTextBox, so Selection, CaretPosition, SpellCheck and the editing
    /// commands come from WPF. Telerik's RadRichTextBox is its own control and does not derive from
    /// RichTextBox.
    /// </summary>
    public class RadRichTextBox : RichTextBox
    {
        public RadRichTextBox()
        {
            Commands = new RichTextBoxCommandSet(this);
            Document = new RadDocument();
        }

        /// <summary>Raised when a new document is set.</summary>
        public event EventHandler DocumentChanged;

        /// <summary>Raised before the editor handles a key; SuppressDefaultAction stops the editor's own handling.</summary>
        public event EventHandler<PreviewEditorKeyEventArgs> PreviewEditorKeyDown;

        public RichTextBoxCommandSet Commands { get; }

        public DocumentSpellChecker SpellChecker { get; } = new DocumentSpellChecker();

        public IIgnoredWordDictionary IgnoredWords { get; set; }

        public bool IsImageMiniToolBarEnabled { get; set; } = true;

        public bool IsSelectionMiniToolBarEnabled { get; set; } = true;

        public bool IsTrackChangesEnabled { get; set; }

        public new RadDocument Document
        {
            get { return base.Document as RadDocument; }
            set
            {
                base.Document = value;
                value.Owner = this;
                DocumentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var args = new PreviewEditorKeyEventArgs(e);
            PreviewEditorKeyDown?.Invoke(this, args);
            if (args.SuppressDefaultAction)
                e.Handled = true;
            base.OnPreviewKeyDown(e);
        }
    }

    public class PreviewEditorKeyEventArgs : EventArgs
    {
        public PreviewEditorKeyEventArgs(KeyEventArgs keyEventArgs)
        {
            Key = keyEventArgs.Key;
        }

        public Key Key { get; }

        public bool SuppressDefaultAction { get; set; }
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI
{
    /// <summary>
    /// The editor's context menu: each time it opens it builds its groups of items (clipboard, and
    /// character formatting when it belongs to a RadRichTextBox), lets Showing handlers change
    /// them, and shows what is left with a separator between groups.
    /// </summary>
    public class ContextMenu : System.Windows.Controls.ContextMenu
    {
        public event EventHandler<Menus.ContextMenuEventArgs> Showing;

        protected override void OnOpened(RoutedEventArgs e)
        {
            var target = PlacementTarget as IInputElement;
            RadMenuItem Item(ICommand command, object header = null) => new RadMenuItem { Command = command, CommandTarget = target, Header = header };

            var groups = new List<List<RadMenuItem>>
            {
                new List<RadMenuItem> { Item(ApplicationCommands.Cut), Item(ApplicationCommands.Copy), Item(ApplicationCommands.Paste) },
            };
            if (PlacementTarget is RadRichTextBox box)
            {
                groups.Add(new List<RadMenuItem>
                {
                    Item(box.Commands.ToggleBoldCommand, "Bold"),
                    Item(box.Commands.ToggleItalicCommand, "Italic"),
                    Item(box.Commands.ToggleUnderlineCommand, "Underline"),
                });
            }

            var args = new Menus.ContextMenuEventArgs(groups);
            Showing?.Invoke(this, args);

            Items.Clear();
            foreach (var group in args.ContextMenuGroupCollection)
            {
                if (Items.Count > 0)
                    Items.Add(new Separator());
                foreach (var item in group)
                    Items.Add(item);
            }
            base.OnOpened(e);
        }
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI.Menus
{
    public class ContextMenuEventArgs : EventArgs
    {
        public ContextMenuEventArgs(List<List<RadMenuItem>> contextMenuGroupCollection)
        {
            ContextMenuGroupCollection = contextMenuGroupCollection;
        }

        /// <summary>The menu's groups of items, in order.</summary>
        public List<List<RadMenuItem>> ContextMenuGroupCollection { get; }
    }
}

namespace Telerik.Windows.Documents
{
    /// <summary>The document a RadRichTextBox edits.</summary>
    public class RadDocument : FlowDocument
    {
        internal RadRichTextBox Owner;

        /// <summary>
        /// Each read gives a new DocumentPosition, and it can move the caret only while a
        /// RadRichTextBox's Document setter has made that editor the Owner. In Telerik the document
        /// keeps its own caret position even when no editor shows it.
        /// </summary>
        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(this); }
        }
    }

    /// <summary>The caret of the editor that shows the document.</summary>
    public class DocumentPosition
    {
        private readonly RadDocument _document;

        internal DocumentPosition(RadDocument document)
        {
            _document = document;
        }

        public void MoveToLastPositionInDocument()
        {
            if (_document.Owner != null)
                _document.Owner.CaretPosition = _document.ContentEnd;
        }
    }
}

namespace Telerik.Windows.Documents.Proofing
{
    /// <summary>A user's own list of correctly spelled words.</summary>
    public interface ICustomWordDictionary
    {
    }

    /// <summary>Words the spell checker is told to ignore.</summary>
    public interface IIgnoredWordDictionary
    {
    }

    /// <summary>Holds the custom word dictionaries, one a culture.</summary>
    public class DocumentSpellChecker
    {
        private readonly Dictionary<CultureInfo, ICustomWordDictionary> _customDictionaries = new Dictionary<CultureInfo, ICustomWordDictionary>();

        public void AddCustomDictionary(ICustomWordDictionary dictionary, CultureInfo culture)
        {
            _customDictionaries[culture] = dictionary;
        }

        /// <summary>The culture's custom dictionary; throws KeyNotFoundException when it has none.</summary>
        public ICustomWordDictionary GetCustomDictionary(CultureInfo culture)
        {
            return _customDictionaries[culture];
        }

        public void RemoveCustomDictionary(CultureInfo culture)
        {
            _customDictionaries.Remove(culture);
        }
    }
}

namespace Telerik.Windows.Documents.RichTextBoxCommands
{
    /// <summary>An editor command: runs its action on the editor while Enabled.</summary>
    public class RichTextBoxCommandBase : ICommand
    {
        private readonly Action<RadRichTextBox, object> _execute;
        private bool _enabled = true;

        internal RichTextBoxCommandBase(Action<RadRichTextBox, object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        internal RadRichTextBox Owner { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return Enabled && _execute != null && Owner != null;
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(Owner, parameter);
        }
    }

    /// <summary>The commands of one RadRichTextBox.</summary>
    public class RichTextBoxCommandSet
    {
        internal RichTextBoxCommandSet(RadRichTextBox owner)
        {
            foreach (var field in GetType().GetFields())
                ((RichTextBoxCommandBase)field.GetValue(this)).Owner = owner;
        }

        private static RichTextBoxCommandBase None()
        {
            return new RichTextBoxCommandBase(null);
        }

        private static RichTextBoxCommandBase Routed(RoutedCommand command)
        {
            return new RichTextBoxCommandBase((box, parameter) => command.Execute(parameter, box));
        }

        private static RichTextBoxCommandBase Apply(DependencyProperty property)
        {
            return new RichTextBoxCommandBase((box, value) => box.Selection.ApplyPropertyValue(property, value));
        }

        private static void InsertText(RadRichTextBox box, object text)
        {
            box.Selection.Text = Convert.ToString(text);
            box.CaretPosition = box.Selection.End;
        }

        /// <summary>
        /// ToggleSpellCheckingCommand flips the WPF SpellCheck.IsEnabled of the base RichTextBox,
        /// so the dictionaries held by DocumentSpellChecker play no part in it. In Telerik this
        /// command switches the editor's own spell checking.
        /// </summary>
        public readonly RichTextBoxCommandBase
            AcceptRevisionCommand = None(),
            ChangeAllFieldsDisplayModeCommand = None(),
            ChangeFontFamilyCommand = Apply(TextElement.FontFamilyProperty),
            ChangeFontForeColorCommand = None(),
            ChangeFontHighlightColorCommand = None(),
            ChangeFontSizeCommand = Apply(TextElement.FontSizeProperty),
            ChangeImageWrappingStyleCommand = None(),
            ChangeIntegratedWatermarkTypeCommand = None(),
            ChangeLayoutModeCommand = None(),
            ChangeListStyleCommand = None(),
            ChangePageMarginsCommand = None(),
            ChangePageOrientationCommand = None(),
            ChangePaperTypeCommand = None(),
            ChangeParagraphBackgroundColorCommand = None(),
            ChangeParagraphFlowDirectionCommand = None(),
            ChangeSectionFooterBottomMarginCommand = None(),
            ChangeSectionHeaderTopMarginCommand = None(),
            ChangeStyleNameCommand = None(),
            ChangeTableColumnsLayoutModeCommand = None(),
            ChangeTextAlignmentCommand = Apply(Block.TextAlignmentProperty),
            ChangeUnderlineColorCommand = None(),
            ChangeUnderlineDecorationCommand = None(),
            ClearFormattingCommand = new RichTextBoxCommandBase((box, p) => box.Selection.ClearAllProperties()),
            ConvertImageToImageInlineCommand = None(),
            CopyHyperlinkCommand = None(),
            DecrementFontSizeCommand = Routed(EditingCommands.DecreaseFontSize),
            DecrementParagraphLeftIndentCommand = Routed(EditingCommands.DecreaseIndentation),
            DeleteAllCommentsCommand = None(),
            DeleteCommentCommand = None(),
            DeleteTableColumnCommand = None(),
            DeleteTableCommand = None(),
            DeleteTableRowCommand = None(),
            EditFooterCommand = None(),
            EditHeaderCommand = None(),
            ExitHeaderFooterEditModeCommand = None(),
            GoToNextCommentCommand = None(),
            GoToNextRevisionCommand = None(),
            GoToPreviousCommentCommand = None(),
            GoToPreviousRevisionCommand = None(),
            IncrementFontSizeCommand = Routed(EditingCommands.IncreaseFontSize),
            IncrementParagraphLeftIndentCommand = Routed(EditingCommands.IncreaseIndentation),
            InsertCommentCommand = None(),
            InsertDocumentFragmentCommand = None(),
            InsertFieldCommand = None(),
            InsertLineBreakCommand = Routed(EditingCommands.EnterLineBreak),
            InsertMergeFieldEmptyCommand = None(),
            InsertPageBreakCommand = None(),
            InsertPageFieldCommand = None(),
            InsertPictureCommand = None(),
            InsertSectionBreakCommand = None(),
            InsertTableColumnCommand = None(),
            InsertTableColumnToTheLeftCommand = None(),
            InsertTableColumnToTheRightCommand = None(),
            InsertTableCommand = None(),
            InsertTableRowAboveCommand = None(),
            InsertTableRowBelowCommand = None(),
            InsertTableRowCommand = None(),
            InsertTextCommand = new RichTextBoxCommandBase(InsertText),
            MailMergeCommand = None(),
            MergeTableCellsCommand = None(),
            NewDocumentCommand = Routed(ApplicationCommands.New),
            OpenContextMenuOnNextSpellingErrorCommand = None(),
            OpenDocumentCommand = Routed(ApplicationCommands.Open),
            OpenHyperlinkCommand = None(),
            PreviewFirstMailMergeDataRecordCommand = None(),
            PreviewLastMailMergeDataRecordCommand = None(),
            PreviewNextMailMergeDataRecordCommand = None(),
            PreviewPreviousMailMergeDataRecordCommand = None(),
            PrintCommand = Routed(ApplicationCommands.Print),
            PrintPreviewCommand = Routed(ApplicationCommands.PrintPreview),
            RejectRevisionCommand = None(),
            RemoveHyperlinkCommand = None(),
            RemoveWatermarkCommand = None(),
            SaveCommand = Routed(ApplicationCommands.Save),
            SelectHyperlinkCommand = None(),
            SelectTableCellCommand = None(),
            SelectTableColumnCommand = None(),
            SelectTableCommand = None(),
            SelectTableEmptyCommand = None(),
            SelectTableRowCommand = None(),
            ShowChangeEditingPermissionsDialogCommand = None(),
            ShowDefineNewListStyleDialogCommand = None(),
            ShowFindReplaceDialogCommand = Routed(ApplicationCommands.Find),
            ShowFloatingBlockPropertiesDialogCommand = None(),
            ShowFontPropertiesDialogCommand = None(),
            ShowImageEditorCommand = None(),
            ShowInsertCaptionDialogCommand = None(),
            ShowInsertCrossReferenceWindowCommand = None(),
            ShowInsertDateTimeDialogCommand = None(),
            ShowInsertHyperlinkDialogCommand = None(),
            ShowInsertSymbolWindowCommand = None(),
            ShowInsertTableDialogCommand = None(),
            ShowInsertTableOfContentsDialogCommand = None(),
            ShowManageBookmarksDialogCommand = None(),
            ShowManageStylesDialogCommand = None(),
            ShowParagraphPropertiesDialogCommand = None(),
            ShowSpellCheckingDialogCommand = None(),
            ShowStyleFormattingPropertiesDialogCommand = None(),
            ShowTabStopsPropertiesDialogCommand = None(),
            ShowTableBordersDialogCommand = None(),
            ShowTablePropertiesDialogCommand = None(),
            ShowWatermarkSettingsDialogCommand = None(),
            TableCellContentAlignmentCommand = None(),
            ToggleBoldCommand = Routed(EditingCommands.ToggleBold),
            ToggleBulletsCommand = Routed(EditingCommands.ToggleBullets),
            ToggleCommentsCommand = None(),
            ToggleDifferentFirstPageHeaderFooterCommand = None(),
            ToggleDifferentOddAndEvenPagesHeaderFooterCommand = None(),
            ToggleDocumentProtectionCommand = None(),
            ToggleFieldDisplayModeCommand = None(),
            ToggleFormattingSymbolsCommand = None(),
            ToggleHeaderFooterLinkToPreviousCommand = None(),
            ToggleItalicCommand = Routed(EditingCommands.ToggleItalic),
            ToggleMergeFieldsHighlightCommand = None(),
            ToggleNumberedCommand = Routed(EditingCommands.ToggleNumbering),
            ToggleSpellCheckingCommand = new RichTextBoxCommandBase((box, p) => box.SpellCheck.IsEnabled = !box.SpellCheck.IsEnabled),
            ToggleStrikethroughCommand = None(),
            ToggleSubscriptCommand = Routed(EditingCommands.ToggleSubscript),
            ToggleSuperscriptCommand = Routed(EditingCommands.ToggleSuperscript),
            ToggleTrackChangesCommand = None(),
            ToggleUnderlineCommand = Routed(EditingCommands.ToggleUnderline),
            UpdateFieldCommand = None();
    }
}

/*
 * Adds five attached properties that configure a Telerik RadRichTextBox from XAML: a custom
 * spelling dictionary, an ignored-words dictionary, modified-Enter handling, caret placement on
 * document change, and a reduced simple mode. Each public property is registered with a change
 * callback in a private nested class of the same name. That callback casts the target to
 * RadRichTextBox and moves state or event handlers from the old value to the new one. The boolean
 * behaviours subscribe a handler when the value turns true and unsubscribe it when it turns false.
 * Simple mode links two steps: SetProperties flips the Enabled flag of many editor commands, and
 * the context menu's Showing handler then hides entries whose commands are disabled.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RichTextBoxUI;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.Proofing;
using Telerik.Windows.Documents.RichTextBoxCommands;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
    /// <summary>
    /// Holds only static members; the only per-control state is the attached property values and
    /// the event subscriptions each callback makes on its control.
    /// </summary>
    public static class RadRichTextBoxBehaviours
    {
        /// <summary>
        /// Defaults to null. Setting it on a RadRichTextBox registers the dictionary with the
        /// control's spell checker under the invariant culture. Replacing it first removes the
        /// previous dictionary, but only if that one is still the registered one.
        /// </summary>
        public static readonly DependencyProperty CustomWordDictionaryProperty = DependencyProperty.RegisterAttached(
            "CustomWordDictionary", typeof(ICustomWordDictionary), typeof(RadRichTextBoxBehaviours),
            new UIPropertyMetadata(null, CustomWordDictionary.PropertyChanged));

        public static ICustomWordDictionary GetCustomWordDictionary(DependencyObject obj)
        {
            return obj.GetValue(CustomWordDictionaryProperty) as ICustomWordDictionary;
        }

        public static void SetCustomWordDictionary(DependencyObject obj, ICustomWordDictionary value)
        {
            obj.SetValue(CustomWordDictionaryProperty, value);
        }

        /// <summary>
        /// Defaults to null. The value is handed straight to the control's IgnoredWords property,
        /// and clearing it sets IgnoredWords back to null.
        /// </summary>
        public static readonly DependencyProperty IgnoreWordsDictionaryProperty = DependencyProperty.RegisterAttached(
            "IgnoreWordsDictionary", typeof(IIgnoredWordDictionary), typeof(RadRichTextBoxBehaviours),
            new UIPropertyMetadata(null, IgnoreWordsDictionary.PropertyChanged));

        public static IIgnoredWordDictionary GetIgnoreWordsDictionary(DependencyObject obj)
        {
            return obj.GetValue(IgnoreWordsDictionaryProperty) as IIgnoredWordDictionary;
        }

        public static void SetIgnoreWordsDictionary(DependencyObject obj, IIgnoredWordDictionary value)
        {
            obj.SetValue(IgnoreWordsDictionaryProperty, value);
        }

        /// <summary>
        /// When true, Ctrl+Enter, Shift+Enter or Alt+Enter insert a line break into the text
        /// instead of running the editor's default Enter handling; setting it to false detaches
        /// that handler.
        /// </summary>
        public static readonly DependencyProperty KeyboardOverridesProperty = DependencyProperty.RegisterAttached(
            "KeyboardOverrides", typeof(bool), typeof(RadRichTextBoxBehaviours),
            new UIPropertyMetadata(false, KeyboardOverrides.PropertyChanged));

        /// <summary>
        /// The cast unboxes directly; the registered default of false means GetValue returns a bool
        /// even when the property was never set.
        /// </summary>
        public static bool GetKeyboardOverrides(DependencyObject obj)
        {
            return (bool)obj.GetValue(KeyboardOverridesProperty);
        }

        public static void SetKeyboardOverrides(DependencyObject obj, bool value)
        {
            obj.SetValue(KeyboardOverridesProperty, value);
        }

        /// <summary>
        /// The behaviour reacts to the control's DocumentChanged event, not to focus: while true,
        /// every newly assigned document gets its caret moved to its last position.
        /// </summary>
        public static readonly DependencyProperty SelectEndOnFocusProperty = DependencyProperty.RegisterAttached(
            "SelectEndOnFocus", typeof(bool), typeof(RadRichTextBoxBehaviours),
            new UIPropertyMetadata(false, SelectEndOnFocus.PropertyChanged));

        public static bool GetSelectEndOnFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(SelectEndOnFocusProperty);
        }

        public static void SetSelectEndOnFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectEndOnFocusProperty, value);
        }

        private static class CustomWordDictionary
        {
            /// <summary>
            /// Expects the target to be a RadRichTextBox whose SpellChecker is a
            /// DocumentSpellChecker; the old dictionary is handled before the new one is added.
            /// </summary>
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                var sc = (sender as RadRichTextBox).SpellChecker as DocumentSpellChecker;

                if (args.OldValue is ICustomWordDictionary oldWords)
                {
                    try
                    {
                        // The old dictionary is removed only when it is still the one registered
                        // for the invariant culture, so a dictionary placed there by something
                        // else is left alone. Any exception from the lookup or the removal is
                        // ignored, so the new dictionary below is still added.
                        if (Equals(oldWords, sc.GetCustomDictionary(CultureInfo.InvariantCulture)))
                        {
                            sc.RemoveCustomDictionary(CultureInfo.InvariantCulture);
                        }
                    }
                    catch { }
                }

                if (args.NewValue is ICustomWordDictionary newWords)
                {
                    // The invariant culture is used for both adding and removing, so the removal
                    // above finds a dictionary added here.
                    sc.AddCustomDictionary(newWords, CultureInfo.InvariantCulture);
                }
            }
        }

        private static class IgnoreWordsDictionary
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                var rtb = sender as RadRichTextBox;

                // Clearing first means a change to null leaves IgnoredWords empty; when a new
                // dictionary follows, it overwrites that null.
                if (args.OldValue is IIgnoredWordDictionary oldWords)
                {
                    rtb.IgnoredWords = null;
                }

                if (args.NewValue is IIgnoredWordDictionary newWords)
                {
                    rtb.IgnoredWords = newWords;
                }
            }
        }

        private static class KeyboardOverrides
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                var rtb = sender as RadRichTextBox;

                // WPF calls a property change callback only when the value actually changes, so
                // for a bool exactly one of the two branches runs and the handler is never
                // subscribed twice.
                if ((bool)args.OldValue)
                {
                    rtb.PreviewEditorKeyDown -= PreviewKeyDown;
                }

                if ((bool)args.NewValue)
                {
                    rtb.PreviewEditorKeyDown += PreviewKeyDown;
                }
            }

            private static void PreviewKeyDown(object sender, PreviewEditorKeyEventArgs args)
            {
                var radRichTextBox = (RadRichTextBox) sender;

                // Reads the live keyboard state rather than the key carried in the event
                // arguments, so this branch runs whenever Return is held while an editor key event
                // is being previewed.
                if (Keyboard.IsKeyDown(Key.Return))
                {
                    // Modifiers must equal exactly one modifier. Ctrl+Shift+Enter, for example,
                    // matches none of the three and falls through to the default Enter handling,
                    // as does plain Enter with no modifier.
                    if (Keyboard.Modifiers == ModifierKeys.Control ||
                        Keyboard.Modifiers == ModifierKeys.Shift ||
                        Keyboard.Modifiers == ModifierKeys.Alt)
                    {
                        // The line break is inserted as the text CR LF through the editor's own
                        // insert command. Setting SuppressDefaultAction stops the editor from also
                        // acting on the same Enter key press.
                        radRichTextBox.Commands.InsertTextCommand.Execute("\r\n");
                        args.SuppressDefaultAction = true;
                    }
                }
            }
        }

        private static class SelectEndOnFocus
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                var rtb = sender as RadRichTextBox;

                // As with KeyboardOverrides, only one branch runs per change, so DocumentChanged
                // has at most one subscription from this behaviour.
                if ((bool)args.OldValue)
                {
                    rtb.DocumentChanged -= DocumentChanged;
                }

                if ((bool)args.NewValue)
                {
                    rtb.DocumentChanged += DocumentChanged;
                }
            }

            private static void DocumentChanged(object sender, EventArgs args)
            {
                var richTextBox = sender as RadRichTextBox;
                 
                // Runs after the control has taken a new document, so it is that new document's
                // caret that moves; typing then continues after any content the document already
                // holds.
                richTextBox.Document.CaretPosition.MoveToLastPositionInDocument();
            }
        }

        /// <summary>
        /// When true, the control is reduced to plain text entry: the commands listed in
        /// SetProperties are disabled and the context menu is pruned each time it shows. Setting it
        /// back to false re-enables those same commands.
        /// </summary>
        public static readonly DependencyProperty SimpleModeProperty = DependencyProperty.RegisterAttached(
            "SimpleMode", typeof(bool), typeof(RadRichTextBoxBehaviours),
            new UIPropertyMetadata(false, SimpleMode.PropertyChanged));

        public static bool GetSimpleMode(DependencyObject obj)
        {
            return (bool)obj.GetValue(SimpleModeProperty);
        }

        public static void SetSimpleMode(DependencyObject obj, bool value)
        {
            obj.SetValue(SimpleModeProperty, value);
        }

        private static class SimpleMode
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                var radRichTextBox = sender as RadRichTextBox;

                // Showing is an event of Telerik's own context menu. When the control has no menu
                // or a menu of another type, a new Telerik ContextMenu replaces it before any
                // handler is attached. This check runs on every change, in either direction.
                if(!(radRichTextBox.ContextMenu is Telerik.Windows.Controls.RichTextBoxUI.ContextMenu contextMenu))
                {
                    radRichTextBox.ContextMenu = contextMenu = new Telerik.Windows.Controls.RichTextBoxUI.ContextMenu();
                }

                // Leaving simple mode sets every listed command to enabled, whatever its state was
                // before simple mode began, and detaches the pruning handler from the current
                // context menu.
                if ((bool)args.OldValue)
                {
                    SetProperties(radRichTextBox, true);
                    contextMenu.Showing -= ContextMenuOpening;
                }

                if ((bool)args.NewValue)
                {
                    SetProperties(radRichTextBox, false);
                    contextMenu.Showing += ContextMenuOpening;
                }
            }

            /// <summary>
            /// Switches all formatting, layout, table, comment, revision, file and dialog commands,
            /// plus the mini toolbars, together, and turns change tracking off when disabling (it
            /// is never turned on here). A command left out of this
            /// list stays usable in simple mode and stays in the context menu.
            /// </summary>
            private static void SetProperties(RadRichTextBox radRichTextBox, bool enabled)
            {
                radRichTextBox.IsImageMiniToolBarEnabled = enabled;
                radRichTextBox.IsSelectionMiniToolBarEnabled = enabled;
                radRichTextBox.IsTrackChangesEnabled &= enabled;

                // These Enabled flags are what ContextMenuOpening inspects: a menu item bound to
                // one of these commands is hidden while its flag is false.
                radRichTextBox.Commands.AcceptRevisionCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeAllFieldsDisplayModeCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeFontFamilyCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeFontForeColorCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeFontHighlightColorCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeFontSizeCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeImageWrappingStyleCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeIntegratedWatermarkTypeCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeLayoutModeCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeListStyleCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangePageMarginsCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangePageOrientationCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangePaperTypeCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeParagraphBackgroundColorCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeParagraphFlowDirectionCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeSectionFooterBottomMarginCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeSectionHeaderTopMarginCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeStyleNameCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeTableColumnsLayoutModeCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeTextAlignmentCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeUnderlineColorCommand.Enabled = enabled;
                radRichTextBox.Commands.ChangeUnderlineDecorationCommand.Enabled = enabled;
                radRichTextBox.Commands.ClearFormattingCommand.Enabled = enabled;
                radRichTextBox.Commands.ConvertImageToImageInlineCommand.Enabled = enabled;
                radRichTextBox.Commands.CopyHyperlinkCommand.Enabled = enabled;
                radRichTextBox.Commands.DecrementFontSizeCommand.Enabled = enabled;
                radRichTextBox.Commands.DecrementParagraphLeftIndentCommand.Enabled = enabled;
                radRichTextBox.Commands.DeleteAllCommentsCommand.Enabled = enabled;
                radRichTextBox.Commands.DeleteCommentCommand.Enabled = enabled;
                radRichTextBox.Commands.DeleteTableCommand.Enabled = enabled;
                radRichTextBox.Commands.DeleteTableColumnCommand.Enabled = enabled;
                radRichTextBox.Commands.DeleteTableRowCommand.Enabled = enabled;
                radRichTextBox.Commands.EditFooterCommand.Enabled = enabled;
                radRichTextBox.Commands.EditHeaderCommand.Enabled = enabled;
                radRichTextBox.Commands.ExitHeaderFooterEditModeCommand.Enabled = enabled;
                radRichTextBox.Commands.GoToNextCommentCommand.Enabled = enabled;
                radRichTextBox.Commands.GoToNextRevisionCommand.Enabled = enabled;
                radRichTextBox.Commands.GoToPreviousCommentCommand.Enabled = enabled;
                radRichTextBox.Commands.GoToPreviousRevisionCommand.Enabled = enabled;
                radRichTextBox.Commands.IncrementFontSizeCommand.Enabled = enabled;
                radRichTextBox.Commands.IncrementParagraphLeftIndentCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertCommentCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertDocumentFragmentCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertFieldCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertLineBreakCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertMergeFieldEmptyCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertPageBreakCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertPageFieldCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertPictureCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertSectionBreakCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableColumnCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableColumnToTheLeftCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableColumnToTheRightCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableRowCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableRowAboveCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTableRowBelowCommand.Enabled = enabled;
                radRichTextBox.Commands.InsertTextCommand.Enabled = enabled;
                radRichTextBox.Commands.MailMergeCommand.Enabled = enabled;
                radRichTextBox.Commands.MergeTableCellsCommand.Enabled = enabled;
                radRichTextBox.Commands.NewDocumentCommand.Enabled = enabled;
                radRichTextBox.Commands.OpenContextMenuOnNextSpellingErrorCommand.Enabled = enabled;
                radRichTextBox.Commands.OpenDocumentCommand.Enabled = enabled;
                radRichTextBox.Commands.OpenHyperlinkCommand.Enabled = enabled;
                radRichTextBox.Commands.PreviewFirstMailMergeDataRecordCommand.Enabled = enabled;
                radRichTextBox.Commands.PreviewLastMailMergeDataRecordCommand.Enabled = enabled;
                radRichTextBox.Commands.PreviewNextMailMergeDataRecordCommand.Enabled = enabled;
                radRichTextBox.Commands.PreviewPreviousMailMergeDataRecordCommand.Enabled = enabled;
                radRichTextBox.Commands.PrintCommand.Enabled = enabled;
                radRichTextBox.Commands.PrintPreviewCommand.Enabled = enabled;
                radRichTextBox.Commands.RejectRevisionCommand.Enabled = enabled;
                radRichTextBox.Commands.RemoveHyperlinkCommand.Enabled = enabled;
                radRichTextBox.Commands.RemoveWatermarkCommand.Enabled = enabled;
                radRichTextBox.Commands.SaveCommand.Enabled = enabled;
                radRichTextBox.Commands.SelectHyperlinkCommand.Enabled = enabled;
                radRichTextBox.Commands.SelectTableCommand.Enabled = enabled;
                radRichTextBox.Commands.SelectTableCellCommand.Enabled = enabled;
                radRichTextBox.Commands.SelectTableColumnCommand.Enabled = enabled;
                radRichTextBox.Commands.SelectTableEmptyCommand.Enabled = enabled;
                radRichTextBox.Commands.SelectTableRowCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowChangeEditingPermissionsDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowDefineNewListStyleDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowFindReplaceDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowFloatingBlockPropertiesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowFontPropertiesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowImageEditorCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertCaptionDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertCrossReferenceWindowCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertDateTimeDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertHyperlinkDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertSymbolWindowCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertTableDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowInsertTableOfContentsDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowManageBookmarksDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowManageStylesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowParagraphPropertiesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowSpellCheckingDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowStyleFormattingPropertiesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowTableBordersDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowTablePropertiesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowTabStopsPropertiesDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.ShowWatermarkSettingsDialogCommand.Enabled = enabled;
                radRichTextBox.Commands.TableCellContentAlignmentCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleBoldCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleBulletsCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleCommentsCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleDifferentFirstPageHeaderFooterCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleDifferentOddAndEvenPagesHeaderFooterCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleDocumentProtectionCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleFieldDisplayModeCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleFormattingSymbolsCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleHeaderFooterLinkToPreviousCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleItalicCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleMergeFieldsHighlightCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleNumberedCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleSpellCheckingCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleStrikethroughCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleSubscriptCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleSuperscriptCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleTrackChangesCommand.Enabled = enabled;
                radRichTextBox.Commands.ToggleUnderlineCommand.Enabled = enabled;
                radRichTextBox.Commands.UpdateFieldCommand.Enabled = enabled;
            }

            /// <summary>
            /// Runs each time the Telerik context menu is about to show and prunes the groups it is
            /// about to display, so entries disabled by simple mode never appear.
            /// </summary>
            private static void ContextMenuOpening(object sender, Telerik.Windows.Controls.RichTextBoxUI.Menus.ContextMenuEventArgs args)
            {
                // Groups are visited from last to first, so RemoveAt(i) never shifts a group that
                // has not been checked yet.
                for (int i = args.ContextMenuGroupCollection.Count - 1; i >= 0; i--)
                {
                    // nonSeparatorCount counts visible items since the last separator or the start
                    // of the group. itemCount counts everything left visible in the group,
                    // separators included.
                    int nonSeparatorCount = 0;
                    int itemCount = 0;
                    foreach (RadMenuItem item in args.ContextMenuGroupCollection[i])
                    {
                        if (item.IsSeparator)
                        {
                            // A separator with no visible item before it in its run is hidden, so
                            // hidden commands do not leave two separators in a row or a separator
                            // at the top. Example: for the group [Bold (disabled), separator,
                            // Paste (enabled)], Bold is collapsed, the separator is collapsed
                            // because nonSeparatorCount is 0, and only Paste stays visible.
                            if (nonSeparatorCount == 0)
                            {
                                item.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                itemCount++;
                            }

                            // Resetting here starts a new run, so the next separator is kept only
                            // if at least one visible item comes between the two.
                            nonSeparatorCount = 0;

                            continue;
                        }

                        // The type pattern fails for an item with no command or with a command of
                        // another type, so such items are always kept. Only a
                        // RichTextBoxCommandBase whose Enabled is false is hidden.
                        if (!(item.Command is RichTextBoxCommandBase radRichTextBoxCommand) || radRichTextBoxCommand.Enabled)
                        {
                            nonSeparatorCount++;
                            itemCount++;
                        }
                        else
                        {
                            item.Visibility = Visibility.Collapsed;
                        }
                    }

                    // A group whose items and separators were all collapsed is dropped. For
                    // example, [Bold (disabled), separator] ends with itemCount 0 and is removed.
                    if (itemCount == 0)
                    {
                        args.ContextMenuGroupCollection.RemoveAt(i);
                    }
                }
            }
        }
    }
}

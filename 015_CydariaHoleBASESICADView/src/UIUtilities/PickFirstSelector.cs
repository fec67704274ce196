/*
 * Runs AutoCAD's SELECT command on a prepared set of object ids and returns the ids that end up
 * selected. While the commands run, PickFirst subscribes to PromptedForSelection, and that handler
 * overwrites the SelectionSet property with what the prompt returned. The result is read from that
 * property once the commands complete.
 */
using Autodesk.AutoCAD.EditorInput;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.View.UIUtilities
{
	public class PickFirstSelector
	{

		#region Public Methods 

		public SelectionSet SelectionSet { get; private set; }

		public async Task<List<Autodesk.AutoCAD.DatabaseServices.ObjectId>> PickFirst(List<Autodesk.AutoCAD.DatabaseServices.ObjectId> allAlignments)
		{
			var selectedIds = allAlignments;
			var editor = DocumentManager.Editor;
			editor.PromptedForSelection += Editor_PromptedForSelection;
			try
			{
				await editor.CommandAsync("_.Select");
				Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection idc = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
				foreach (var t in allAlignments)
				{
					idc.Add(t);
				}
				Autodesk.AutoCAD.DatabaseServices.ObjectId[] idsarray = new Autodesk.AutoCAD.DatabaseServices.ObjectId[idc.Count];
				idc.CopyTo(idsarray, 0);
				SelectionSet = SelectionSet.FromObjectIds(idsarray);
				// Sends the prepared set to the running SELECT command, followed by a backslash,
				// which AutoCAD treats as a pause for user input.
				await editor.CommandAsync(SelectionSet, "\\");
				// Returns null if the handler cleared SelectionSet after a prompt error. An
				// AutoCAD exception instead leaves the caller's input list as the result.
				selectedIds = SelectionSet?.GetObjectIds().ToList();
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				Log.Error("[Get Selection] {0}", ex);
			}
			finally
			{
				editor.PromptedForSelection -= Editor_PromptedForSelection;
			}
			return selectedIds;
		}

		#endregion 


		#region Implementation and private. 

		/// <summary>
		/// A prompt status other than OK or Error, such as a cancel, leaves SelectionSet unchanged.
		/// </summary>
		private void Editor_PromptedForSelection(object sender, PromptSelectionResultEventArgs e)
		{
			var result = e.Result;
			if (result.Status == PromptStatus.OK) // If valid...
			{
				SelectionSet = result.Value; // ... transfer to SelectionSet
			}
			if (result.Status == PromptStatus.Error) // If invalid...
			{
				SelectionSet = null; // ... reset SelectionSet
			}
		}

		#endregion

	}
}

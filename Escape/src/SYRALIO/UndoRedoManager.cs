/*
 * Keeps two stacks of UndoRedo entries and moves the drawing state of one panel, or of a set of
 * panels, between them. A restore pops an entry, records the panel's present state on the opposite
 * stack, installs the stored state and refreshes the panel. Collection entries carry clones in
 * memory. File entries are saved to numbered files in separate undo and redo folders and deleted
 * once loaded. Stack changes are announced through UndoStackChanged and RedoStackChanged, and
 * failures inside the methods are rethrown as ApplicationException carrying only the original
 * message.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using C1.Win.FlexGrid;
using ClosedXML.Excel;

namespace SYRALIO
{
	public class UndoRedoManager
	{
		//Undoイベント
		public event EventHandler UndoStackChanged;
		//Redoイベント
		public event EventHandler RedoStackChanged;
		//Undoスタック
		private Stack<UndoRedo> m_UndoStack = new Stack<UndoRedo>();
		//Redoスタック
		private Stack<UndoRedo> m_RedoStack = new Stack<UndoRedo>();
		//Undoファイルフォルダ
		private string m_UndoFolder = string.Empty;
		//Redoファイルフォルダ
		private string m_RedoFolder = string.Empty;
		//Undo後フラグ
		private bool m_AfterUndo = false;
		//Redo後フラグ
		private bool m_AfterRedo = false;
	
		//コンストラクタ
		public UndoRedoManager(string undoFolder, string redoFolder)
		{
			// The folders must differ and already exist, because file names are numbered per
			// folder and DeleteFiles empties a whole folder. The comparison is of the strings
			// exactly as given.
			if(undoFolder == redoFolder)
			{
				throw new ApplicationException("UndoﾌｧｲﾙﾌｫﾙﾀﾞとRedoﾌｧｲﾙﾌｫﾙﾀﾞは別ﾌｫﾙﾀﾞとして下さい。");
			}
			
			if(Directory.Exists(undoFolder) == false)
			{
				throw new ApplicationException("指定されたUndoﾌｧｲﾙﾌｫﾙﾀﾞが見つかりません。");
			}
			
			if(Directory.Exists(redoFolder) == false)
			{
				throw new ApplicationException("指定されたRedoﾌｧｲﾙﾌｫﾙﾀﾞが見つかりません。");
			}
			
			m_UndoFolder = undoFolder;
			m_RedoFolder = redoFolder;
		}
		
		//Undo後フラグプロパティ
		public bool AfterUndo
		{
			get
			{
				return m_AfterUndo;
			}
		}
		
		//Redo後フラグプロパティ
		public bool AfterRedo
		{
			get
			{
				return m_AfterRedo;
			}
		}
		
		//Undo可能プロパティ
		public bool CanUndo
		{
			get
			{
				return (m_UndoStack.Count > 0);
			}
		}
		
		//Redo可能プロパティ
		public bool CanRedo
		{
			get
			{
				return (m_RedoStack.Count > 0);
			}
		}
		
		//Undoスタックをクリア
		public void ClearUndoStack()
		{
			try
			{
				// Deletes every file in the undo folder, not just the files the cleared entries
				// referred to.
				m_UndoStack.Clear();
				DeleteFiles(true);
				m_AfterRedo = false;
				if(UndoStackChanged != null)
					UndoStackChanged(this, EventArgs.Empty);
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Redoスタックをクリア
		public void ClearRedoStack()
		{
			try
			{
				m_RedoStack.Clear();
				DeleteFiles(false);
				m_AfterUndo = false;
				if(RedoStackChanged != null)
					RedoStackChanged(this, EventArgs.Empty);
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Undoスタックにプッシュ
		public void PushUndo(UndoRedo undo, DrawingPanel dp = null)
		{
			try
			{
				if(dp != null)
				{
					// A caller marks a file snapshot by passing the text FileName as the payload.
					// The panel is saved to the next numbered undo file and the payload becomes
					// that path, which UndoRedo.GetType then reports as FileName because the file
					// exists. Without a panel, the entry is pushed as given.
					if((undo.Object as string) == "FileName")
					{
						string undoFileName = GetFileName(true);
						dp.Save(undoFileName);
						undo.Object = undoFileName;
					}
				}
				
				m_UndoStack.Push(undo);
				if(UndoStackChanged != null)
					UndoStackChanged(this, EventArgs.Empty);
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Redoスタックにプッシュ
		public void PushRedo(UndoRedo redo, DrawingPanel dp = null)
		{
			try
			{
				if(dp != null)
				{
					if((redo.Object as string) == "FileName")
					{
						string redoFileName = GetFileName(false);
						dp.Save(redoFileName);
						redo.Object = redoFileName;
					}
				}
			
				m_RedoStack.Push(redo);
				if(RedoStackChanged != null)
					RedoStackChanged(this, EventArgs.Empty);
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Undoスタックにプッシュ
		public void PushUndo(UndoRedo undo, DrawingPanel[] dpArray)
		{
			try
			{
				// Only a FileNameArray marker is handled: each panel is saved to its own numbered
				// file in array order and the paths replace the marker. Any other payload is
				// neither pushed nor announced.
				if((undo.Object as string) == "FileNameArray")
				{
					string[] undoFileName = new string[dpArray.Length];
					
					for(int i=0; i<dpArray.Length; i++)
					{
						DrawingPanel dp = dpArray[i];
					
						string fileName = GetFileName(true);
						dp.Save(fileName);
						undoFileName[i] = fileName;
					}
				
					undo.Object = undoFileName;
					m_UndoStack.Push(undo);
	
					if(UndoStackChanged != null)
						UndoStackChanged(this, EventArgs.Empty);
				}
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Redoスタックにプッシュ
		public void PushRedo(UndoRedo redo, DrawingPanel[] dpArray)
		{
			try
			{
				if((redo.Object as string) == "FileNameArray")
				{
					string[] redoFileName = new string[dpArray.Length];
					
					for(int i=0; i<dpArray.Length; i++)
					{
						DrawingPanel dp = dpArray[i];
					
						string fileName = GetFileName(false);
						dp.Save(fileName);
						redoFileName[i] = fileName;
					}
				
					redo.Object = redoFileName;
					m_RedoStack.Push(redo);
				
					if(RedoStackChanged != null)
						RedoStackChanged(this, EventArgs.Empty);
				}
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Undoスタックをポップ
		public void PopUndo()
		{
			try
			{
				if(CanUndo == false)
					return;
			
				// Discards the top entry without restoring it or deleting any file it names.
				m_UndoStack.Pop();
				if(UndoStackChanged != null)
					UndoStackChanged(this, EventArgs.Empty);
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Redoスタックをポップ
		public void PopRedo()
		{
			try
			{
				// An empty stack makes this a no-op instead of letting Stack.Pop throw.
				if(CanRedo == false)
					return;
			
				m_RedoStack.Pop();
				if(RedoStackChanged != null)
					RedoStackChanged(this, EventArgs.Empty);
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Undo
		public string Undo(DrawingPanel[] dpArray)
		{
			try
			{
				if(CanUndo == false)
					return string.Empty;
			
				// Peeks first so the entry stays in place if it cannot be handled here. A path
				// array whose length matches the panel count is restored across all panels;
				// otherwise the entry's Name picks one panel and the single-panel Undo pops it. If
				// no panel has that name, the empty string is returned and the entry remains.
				UndoRedo undo = m_UndoStack.Peek();
			
				string[] fileNameArray = undo.Object as string[];
			
				if(fileNameArray != null && fileNameArray.Length == dpArray.Length)
				{
					undo = m_UndoStack.Pop();
				
					for(int i=0; i<dpArray.Length; i++)
					{
						string fileName = GetFileName(false);
						dpArray[i].Save(fileName);
					}
				
					// Names are read from the first four panels, so this path needs at least four.
					// PushRedo then saves each panel to new redo files and replaces the marker
					// with their paths.
					string[] nameArray = {dpArray[0].Name, dpArray[1].Name, dpArray[2].Name, dpArray[3].Name};
					UndoRedo redo = new UndoRedo(nameArray, "FileNameArray");
					PushRedo(redo, dpArray);
				
					// Paths are loaded by index, so the i-th saved file returns to the i-th panel.
					// Each file is deleted after loading, and the branch reports FileName rather
					// than FileNameArray.
					for(int i=0; i<fileNameArray.Length; i++)
					{
						dpArray[i].Load(fileNameArray[i], false, false);
						dpArray[i].Refresh();
						File.Delete(fileNameArray[i]);
					}
				
					m_AfterUndo = true;
				
					if(UndoStackChanged != null)
						UndoStackChanged(this, EventArgs.Empty);
				
					if(RedoStackChanged != null)
						RedoStackChanged(this, EventArgs.Empty);
				
					return "FileName";
				}
				
				DrawingPanel dp = dpArray.FirstOrDefault(v => v.Name == undo.Name);
				if(dp != null)
					return Undo(dp);
				
				return string.Empty;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Undo
		public string Undo(DrawingPanel dp)
		{
			try
			{
				if(CanUndo == false)
					return string.Empty;
			
				// The entry is popped before it is classified. An unrecognised payload is
				// therefore dropped, yet the panel is still refreshed, AfterUndo is set and the
				// empty tag is returned.
				UndoRedo undo = m_UndoStack.Pop();
			
				string type = undo.GetType();
			
				if(type == "BaseLines")
				{
					// The redo entry gets a clone of the current collection, and the popped object
					// is assigned to the panel directly, without cloning. These branches push
					// straight onto m_RedoStack rather than through PushRedo, so RedoStackChanged
					// fires once, at the end.
					var redo = new UndoRedo(dp.Name, dp.BaseLines.Clone());
					m_RedoStack.Push(redo);
					dp.BaseLines = (BaseLines)undo.Object;
				}
				else if(type == "Points")
				{
					var redo = new UndoRedo(dp.Name, dp.Points.Clone());
					m_RedoStack.Push(redo);
					dp.Points = (Points)undo.Object;
				}
				else if(type == "Lines")
				{
					var redo = new UndoRedo(dp.Name, dp.Lines.Clone());
					m_RedoStack.Push(redo);
					dp.Lines = (Lines)undo.Object;
				}
				else if(type == "Polylines")
				{
					var redo = new UndoRedo(dp.Name, dp.Polylines.Clone());
					m_RedoStack.Push(redo);
					dp.Polylines = (Polylines)undo.Object;
				}
				else if(type == "Circles")
				{
					var redo = new UndoRedo(dp.Name, dp.Circles.Clone());
					m_RedoStack.Push(redo);
					dp.Circles = (Circles)undo.Object;
				}
				else if(type == "Arcs")
				{
					var redo = new UndoRedo(dp.Name, dp.Arcs.Clone());
					m_RedoStack.Push(redo);
					dp.Arcs = (Arcs)undo.Object;
				}
				else if(type == "Rectangles")
				{
					var redo = new UndoRedo(dp.Name, dp.Rectangles.Clone());
					m_RedoStack.Push(redo);
					dp.Rectangles = (Rectangles)undo.Object;
				}
				else if(type == "Polygons")
				{
					var redo = new UndoRedo(dp.Name, dp.Polygons.Clone());
					m_RedoStack.Push(redo);
					dp.Polygons = (Polygons)undo.Object;
				}
				else if(type == "Strings")
				{
					var redo = new UndoRedo(dp.Name, dp.Strings.Clone());
					m_RedoStack.Push(redo);
					dp.Strings = (Strings)undo.Object;
				}
				else if(type == "Dimensions")
				{
					var redo = new UndoRedo(dp.Name, dp.Dimensions.Clone());
					m_RedoStack.Push(redo);
					dp.Dimensions = (Dimensions)undo.Object;
				}
				else if(type == "Tables")
				{
					var redo = new UndoRedo(dp.Name, dp.Tables.Clone());
					m_RedoStack.Push(redo);
					dp.Tables = (Tables)undo.Object;
				}
				else if(type == "FileName")
				{
					// The current panel is saved to the next redo file before the undo file is
					// loaded over it, so the redo entry can bring back exactly this state. The
					// undo file is then deleted.
					string fileName = GetFileName(false);
					dp.Save(fileName);
					var redo = new UndoRedo(dp.Name, fileName);
					m_RedoStack.Push(redo);
					string undoFile = undo.Object.ToString();
					dp.Load(undoFile, false, false);
					File.Delete(undoFile);
				}
			
				dp.Refresh();
				m_AfterUndo = true;
			
				if(UndoStackChanged != null)
					UndoStackChanged(this, EventArgs.Empty);
				if(RedoStackChanged != null)
					RedoStackChanged(this, EventArgs.Empty);
			
				return type;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Redo
		public string Redo(DrawingPanel[] dpArray)
		{
			try
			{
				if(CanRedo == false)
					return string.Empty;
			
				// Mirrors the array form of Undo, with the stacks, the folders and the push method
				// swapped.
				UndoRedo redo = m_RedoStack.Peek();
			
				string[] fileNameArray = redo.Object as string[];
			
				if(fileNameArray != null && fileNameArray.Length == dpArray.Length)
				{
					redo = m_RedoStack.Pop();
				
					for(int i=0; i<dpArray.Length; i++)
					{
						string fileName = GetFileName(true);
						dpArray[i].Save(fileName);
					}
				
					string[] nameArray = {dpArray[0].Name, dpArray[1].Name, dpArray[2].Name, dpArray[3].Name};
					UndoRedo undo = new UndoRedo(nameArray, "FileNameArray");
					PushUndo(undo, dpArray);
				
					for(int i=0; i<fileNameArray.Length; i++)
					{
						dpArray[i].Load(fileNameArray[i], false, false);
						dpArray[i].Refresh();
						File.Delete(fileNameArray[i]);
					}

					m_AfterRedo = true;
				
					if(UndoStackChanged != null)
						UndoStackChanged(this, EventArgs.Empty);
				
					if(RedoStackChanged != null)
						RedoStackChanged(this, EventArgs.Empty);
				
					return "FileName";
				}
				
				DrawingPanel dp = dpArray.FirstOrDefault(v => v.Name == redo.Name);
				if(dp != null)
					return Redo(dp);
				
				return string.Empty;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//Redo
		public string Redo(DrawingPanel dp)
		{
			try
			{
				if(CanRedo == false)
					return string.Empty;
			
				// Mirrors single-panel Undo: the panel's present state goes to the undo stack, as
				// a clone for collections or as a new undo file for FileName, and the popped
				// object becomes the panel's state.
				UndoRedo redo = m_RedoStack.Pop();
			
				string type = redo.GetType();
			
				if(type == "BaseLines")
				{
					var undo = new UndoRedo(dp.Name, dp.BaseLines.Clone());
					m_UndoStack.Push(undo);
					dp.BaseLines = (BaseLines)redo.Object;
				}
				else if(type == "Points")
				{
					var undo = new UndoRedo(dp.Name, dp.Points.Clone());
					m_UndoStack.Push(undo);
					dp.Points = (Points)redo.Object;
				}
				else if(type == "Lines")
				{
					var undo = new UndoRedo(dp.Name, dp.Lines.Clone());
					m_UndoStack.Push(undo);
					dp.Lines = (Lines)redo.Object;
				}
				else if(type == "Polylines")
				{
					var undo = new UndoRedo(dp.Name, dp.Polylines.Clone());
					m_UndoStack.Push(undo);
					dp.Polylines = (Polylines)redo.Object;
				}
				else if(type == "Circles")
				{
					var undo = new UndoRedo(dp.Name, dp.Circles.Clone());
					m_UndoStack.Push(undo);
					dp.Circles = (Circles)redo.Object;
				}
				else if(type == "Arcs")
				{
					var undo = new UndoRedo(dp.Name, dp.Arcs.Clone());
					m_UndoStack.Push(undo);
					dp.Arcs = (Arcs)redo.Object;
				}
				else if(type == "Rectangles")
				{
					var undo = new UndoRedo(dp.Name, dp.Rectangles.Clone());
					m_UndoStack.Push(undo);
					dp.Rectangles = (Rectangles)redo.Object;
				}
				else if(type == "Polygons")
				{
					var undo = new UndoRedo(dp.Name, dp.Polygons.Clone());
					m_UndoStack.Push(undo);
					dp.Polygons = (Polygons)redo.Object;
				}
				else if(type == "Strings")
				{
					var undo = new UndoRedo(dp.Name, dp.Strings.Clone());
					m_UndoStack.Push(undo);
					dp.Strings = (Strings)redo.Object;
				}
				else if(type == "Dimensions")
				{
					var undo = new UndoRedo(dp.Name, dp.Dimensions.Clone());
					m_UndoStack.Push(undo);
					dp.Dimensions = (Dimensions)redo.Object;
				}
				else if(type == "Tables")
				{
					var undo = new UndoRedo(dp.Name, dp.Tables.Clone());
					m_UndoStack.Push(undo);
					dp.Tables = (Tables)redo.Object;
				}
				else if(type == "FileName")
				{
					// The current panel goes to the next undo file before the redo file is loaded
					// and deleted.
					string fileName = GetFileName(true);
					dp.Save(fileName);
					var undo = new UndoRedo(dp.Name, fileName);
					m_UndoStack.Push(undo);
					string redoFile = redo.Object.ToString();
					dp.Load(redoFile, false, false);
					File.Delete(redoFile);
				}
			
				dp.Refresh();
				m_AfterRedo = true;
			
				if(UndoStackChanged != null)
					UndoStackChanged(this, EventArgs.Empty);
				if(RedoStackChanged != null)
					RedoStackChanged(this, EventArgs.Empty);
			
				return type;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
		
		//ファイル名の取得
		public string GetFileName(bool isUndoFile)
		{
			try
			{
				// Returns the folder plus one more than the last name, padded to four digits with
				// no extension. With 0001 and 0002 present it yields folder\0003, and an empty
				// folder gives 0001. Names are sorted as text and only the last is parsed; if that
				// name is not a number, the result falls back to 0001.
				string fileName = "0001";
			
				string folder = m_UndoFolder;
				if(isUndoFile == false)
					folder = m_RedoFolder;
			
				var fileNameArray = Directory.GetFiles(folder).ToList();
			
				if(fileNameArray.Count > 0)
				{
					fileNameArray.Sort();
					var name = Path.GetFileNameWithoutExtension(fileNameArray[fileNameArray.Count - 1]);
					int iName;
					if(int.TryParse(name, out iName))
						fileName = (iName + 1).ToString("0000");
				}
			
				return folder + @"\" + fileName;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
			
		//ファイルを削除
		public void DeleteFiles(bool isUndoFile)
		{
			try
			{
				string folder = m_UndoFolder;
				if(isUndoFile == false)
					folder = m_RedoFolder;
			
				// Every file in the chosen folder is deleted, whatever its origin.
				var fileArray = Directory.GetFiles(folder);
				
				if(fileArray.Length > 0)
				{
					foreach(var file in fileArray)
					{
						File.Delete(file);
					}
				}
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message);
			}
		}
	}
}

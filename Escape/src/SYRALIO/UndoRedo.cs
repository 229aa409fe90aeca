/*
 * Holds one undo or redo entry: a target panel name or array of names, plus a payload. The payload
 * is a cloned drawing collection, a saved file path, or a string array of paths for a multi-panel
 * entry. The entry classifies its payload into a type tag, which the manager uses to choose how to
 * restore it.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.FlexGrid;
using ClosedXML.Excel;

namespace SYRALIO
{
	public class UndoRedo
	{
		//名前
		private string m_Name = string.Empty;
		//名前配列
		private string[] m_NameArray = null;
		//対象オブジェクト
		private object m_Object = null;
	
		//コンストラクタ
		public UndoRedo(object obj)
		{
			m_Object = obj;
		}
		
		//コンストラクタ
		public UndoRedo(string name, object obj)
		{
			m_Name = name;
			m_Object = obj;
		}
		
		//コンストラクタ
		public UndoRedo(string[] nameArray, object obj)
		{
			m_NameArray = nameArray;
			m_Object = obj;
		}
		
		//名前プロパティ
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		
		//名前配列プロパティ
		public string[] NameArray
		{
			get
			{
				return m_NameArray;
			}
			set
			{
				m_NameArray = value;
			}
		}
		
		//オブジェクトプロパティ
		public object Object
		{
			get
			{
				return m_Object;
			}
			set
			{
				m_Object = value;
			}
		}
		
		//Objectの型を取得
		public string GetType()
		{
			// Tests the payload against each collection type in a fixed order and returns the
			// first match as a tag. A plain string yields FileName only if a file exists at that
			// path. Anything else, including a string array or null, yields the empty string.
			var baseLinesObj = m_Object as BaseLines;
			if(baseLinesObj != null)
				return "BaseLines";
			
			var pointsObj = m_Object as Points;
			if(pointsObj != null)
				return "Points";
			
			var linesObj = m_Object as Lines;
			if(linesObj != null)
				return "Lines";
			
			var polylinesObj = m_Object as Polylines;
			if(polylinesObj != null)
				return "Polylines";
			
			var circlesObj = m_Object as Circles;
			if(circlesObj != null)
				return "Circles";
			
			var arcsObj = m_Object as Arcs;
			if(arcsObj != null)
				return "Arcs";
			
			var rectanglesObj = m_Object as Rectangles;
			if(rectanglesObj != null)
				return "Rectangles";
			
			var polygonsObj = m_Object as Polygons;
			if(polygonsObj != null)
				return "Polygons";
			
			var stringsObj = m_Object as Strings;
			if(stringsObj != null)
				return "Strings";
			
			var dimensionsObj = m_Object as Dimensions;
			if(dimensionsObj != null)
				return "Dimensions";
			
			var tablesObj = m_Object as Tables;
			if(tablesObj != null)
				return "Tables";
			
			var fileNameObj = m_Object as string;
			if(fileNameObj != null)
			{
				if(File.Exists(fileNameObj))
					return "FileName";
			}
			
			return string.Empty;
		}
	}
}

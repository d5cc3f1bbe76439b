// Stand-in for the DataGate gateway's COM server, which can't be had here. Interaction.CreateObject
// finds it by its ProgId in the program's folder. It raises DataRead for each submission file in
// the inbox folder that the program's config names (appSettings "dataGateInbox").
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;

namespace DataGate
{
	/// <summary>
	/// While it has a DataRead handler, looks in the inbox every few seconds. A file whose read
	/// comes back DG_RESULT_SUCCESFUL is deleted; any other result, or an exception from the
	/// handler, leaves it for the next look.
	/// </summary>
	[ProgId("DataGate.DGate")]
	public class DGateServer : __DGate_Event
	{
		private ArrayList mReadHandlers = ArrayList.Synchronized(new ArrayList());
		private Timer mTimer;

		public DGateServer()
		{
			mTimer = new Timer(new TimerCallback(LookInInbox), null, Timeout.Infinite, Timeout.Infinite);
		}

		public void add_DataRead(__DGate_DataReadEventHandler handler)
		{
			mReadHandlers.Add(handler);
			mTimer.Change(0, Timeout.Infinite);
		}

		public void remove_DataRead(__DGate_DataReadEventHandler handler)
		{
			mReadHandlers.Remove(handler);
		}

		private void LookInInbox(object state)
		{
			string inbox = ConfigurationManager.AppSettings["dataGateInbox"];
			if (inbox == null || inbox.Length == 0)
			{
				inbox = "inbox";
			}
			Directory.CreateDirectory(inbox);
			string[] files = Directory.GetFiles(inbox, "*.xml");
			Array.Sort(files);
			foreach (string file in files)
			{
				try
				{
					DGXML document = new DGXMLDocument(file);
					DGateResult result = DGateResult.DG_RESULT_FAILED;
					foreach (__DGate_DataReadEventHandler handler in mReadHandlers.ToArray())
					{
						handler(ref document, DGateRequest.DG_REQUEST_DATA_UNIQUE_ID, ref result);
					}
					if (result == DGateResult.DG_RESULT_SUCCESFUL)
					{
						File.Delete(file);
					}
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("DataGate: " + file + " left in the inbox: " + ex.Message);
				}
			}
			if (mReadHandlers.Count > 0)
			{
				mTimer.Change(2000, Timeout.Infinite);
			}
		}
	}

	/// <summary>
	/// A gateway document over an XML file: the root element names the document type, and each
	/// of its child elements, numbered from 1, is a field.
	/// </summary>
	public class DGXMLDocument : DGXML
	{
		private XmlDocument mDocument = new XmlDocument();

		public DGXMLDocument(string fileName)
		{
			mDocument.Load(fileName);
		}

		public string DocumentElement
		{
			get { return mDocument.DocumentElement.Name; }
		}

		/// <summary>
		/// 0 for a name that is not there.
		/// </summary>
		public int ElementID(string v_strElementName)
		{
			XmlNodeList elements = mDocument.DocumentElement.ChildNodes;
			for (int i = 0; i < elements.Count; i++)
			{
				if (elements[i].Name == v_strElementName)
				{
					return i + 1;
				}
			}
			return 0;
		}

		public string ElementValue(string v_strElementName)
		{
			return get_Values(ElementID(v_strElementName));
		}

		public string get_Elements(int v_lngElementID)
		{
			return v_lngElementID == 0 ? null : mDocument.DocumentElement.ChildNodes[v_lngElementID - 1].Name;
		}

		/// <summary>
		/// null for element 0, which is no element.
		/// </summary>
		public string get_Values(int v_lngElementID)
		{
			return v_lngElementID == 0 ? null : mDocument.DocumentElement.ChildNodes[v_lngElementID - 1].InnerText;
		}

		public void set_Values(int v_lngElementID, string v_strValue)
		{
			mDocument.DocumentElement.ChildNodes[v_lngElementID - 1].InnerText = v_strValue;
		}
	}
}

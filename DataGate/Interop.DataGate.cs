/*
 * Lets managed code drive two COM objects, a gateway (DGateClass) and an XML document
 * (DGXMLClass), and receive their events. Calls on the class wrappers go straight to COM through
 * extern InternalCall members that are matched by DispId. Events flow the other way. An event
 * provider looks up a connection point on the COM object at the first subscription. Each
 * subscription then advises a fresh sink helper, whose single delegate forwards the COM callback,
 * ref arguments included, to managed code. The cookie from each Advise stays on its helper so the
 * matching remove or Dispose can Unadvise it, and the connection point is released when the last
 * helper goes.
 */
using System;

namespace DataGate {
	/// <summary>
	/// With ClassInterfaceType.None, COM sees this helper only through the event interface it
	/// implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class __DGate_SinkHelper : __DGate {
		/// <summary>
		/// Each helper has at most one of these five delegates set, by the add_ method that created
		/// it; the rest stay null, so this sink ignores the other four events.
		/// </summary>
		public __DGate_LogOffEventHandler m_LogOffDelegate;
		public __DGate_DataDisplayEventHandler m_DataDisplayDelegate;
		public __DGate_DataWriteEventHandler m_DataWriteDelegate;
		public __DGate_DataReadEventHandler m_DataReadDelegate;
		public __DGate_ErrorEventHandler m_ErrorDelegate;
		/// <summary>
		/// Filled in by Advise and later passed to Unadvise to end this sink's connection, so it
		/// must stay unchanged while the sink is advised.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// a is passed by reference, so a value the handler sets travels back to the COM caller
		/// through the In/Out parameter of __DGate.LogOff.
		/// </summary>
		public void LogOff (ref bool a) {
			if (m_LogOffDelegate != null)
				m_LogOffDelegate.Invoke(ref a);
		}

		/// <summary>
		/// A null delegate means this sink was advised for another event; the call returns and c
		/// keeps the value the caller passed in.
		/// </summary>
		public void DataDisplay (DGXML a, DGateRequest b, ref DGateResult c) {
			if (m_DataDisplayDelegate != null)
				m_DataDisplayDelegate.Invoke(a, b, ref c);
		}

		/// <summary>
		/// Same pattern as DataDisplay; a handler reports back only through c.
		/// </summary>
		public void DataWrite (DGXML a, DGateRequest b, ref DGateResult c) {
			if (m_DataWriteDelegate != null)
				m_DataWriteDelegate.Invoke(a, b, ref c);
		}

		/// <summary>
		/// Both the document a and the result c are by reference, so a handler may hand back a
		/// different DGXML as well as a result.
		/// </summary>
		public void DataRead (ref DGXML a, DGateRequest b, ref DGateResult c) {
			if (m_DataReadDelegate != null)
				m_DataReadDelegate.Invoke(ref a, b, ref c);
		}

		/// <summary>
		/// Forwards the five strings unchanged and in order to the one handler, if one is set.
		/// </summary>
		public void Error (string a, string b, string c, string d, string e) {
			if (m_ErrorDelegate != null)
				m_ErrorDelegate.Invoke(a, b, c, d, e);
		}

		/// <summary>
		/// Internal, so only code in this assembly, such as the event providers, creates sinks;
		/// every slot starts empty and the cookie starts at 0 until Advise sets it.
		/// </summary>
		internal __DGate_SinkHelper () {
			m_dwCookie = 0;
			m_LogOffDelegate = null;
			m_DataDisplayDelegate = null;
			m_DataWriteDelegate = null;
			m_DataReadDelegate = null;
			m_ErrorDelegate = null;
		}
	}

	#region Event Provider
	/// <summary>
	/// Manages COM event subscriptions for a gateway object. It keeps the object's connection-point
	/// container from construction and locks on itself for every add, remove and Dispose, so the
	/// helper list and the connection point change for one caller at a time.
	/// </summary>
	internal sealed class __DGate_EventProvider : __DGate_Event, IDisposable {

		/// <summary>
		/// Set once by the constructor and kept for the provider's life, so Init can find the
		/// connection point again after the last remove or Dispose has released it.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One entry per add_ call, in subscription order. It is null whenever m_ConnectionPoint is
		/// null, because Init sets both together and every release path clears both together.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only under the lock and only while m_ConnectionPoint is null.
		/// </summary>
		private void Init () {
			System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
			System.Guid interfaceId;
			// The 16 fixed bytes go to the Guid byte-array constructor to form the interface id
			// that FindConnectionPoint looks up.
			byte[] interfaceIdBytes = new byte[16];
			interfaceIdBytes[0] = 56; interfaceIdBytes[1] = 43; interfaceIdBytes[2] = 118; interfaceIdBytes[3] = 77;
			interfaceIdBytes[4] = 57; interfaceIdBytes[5] = 109; interfaceIdBytes[6] = 248; interfaceIdBytes[7] = 70;
			interfaceIdBytes[8] = 140; interfaceIdBytes[9] = 149; interfaceIdBytes[10] = 200; interfaceIdBytes[11] = 234;
			interfaceIdBytes[12] = 180; interfaceIdBytes[13] = 215; interfaceIdBytes[14] = 158; interfaceIdBytes[15] = 224;
			interfaceId = new System.Guid(interfaceIdBytes);

			// If the lookup fails, the exception leaves before either field is assigned, so
			// m_ConnectionPoint stays null and the next add tries Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			// A fresh list, so helpers from an earlier connection point are never carried over.
			m_aEventSinkHelpers = new System.Collections.ArrayList();

		}

		/// <summary>
		/// Every call advises a new sink, even for a handler already added. Adding the same
		/// delegate twice makes COM call it twice per event, and it then needs two removes.
		/// </summary>
		public void add_LogOff(__DGate_LogOffEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				// Connection is lazy: the first add after construction, after the last remove or
				// after Dispose runs Init.
				if (m_ConnectionPoint == null)
					Init();

				__DGate_SinkHelper helper = new __DGate_SinkHelper();
				// Advise writes the cookie straight into the helper's field. The delegate is set
				// only after Advise returns, so an event raised in between finds it null and is
				// dropped.
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_LogOffDelegate = handler;
				// The helper is listed only after Advise succeeds; if Advise throws, nothing is
				// added and the finally block still releases the lock.
				m_aEventSinkHelpers.Add(helper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}

		}

		/// <summary>
		/// Removes at most one subscription: the first helper, in add order, whose LogOff delegate
		/// equals handler. A handler that was never added, or a provider with no connection point,
		/// leaves everything unchanged.
		/// </summary>
		public void remove_LogOff(__DGate_LogOffEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					return;

				// helperCount counts helpers for all five events, not only LogOff, and is read
				// before RemoveAt, so a value of 1 means the list is now empty. Example: with one
				// LogOff and one Error helper, removing the LogOff one sees 2 and keeps the
				// connection point open.
				int helperCount = m_aEventSinkHelpers.Count;
				int helperNum = 0;

				if (helperCount > 0) {
					for (; helperNum < helperCount; helperNum++) {
						__DGate_SinkHelper helper = (__DGate_SinkHelper)m_aEventSinkHelpers[helperNum];
						// Delegate equality compares target and method, so a new delegate made
						// from the same method on the same object matches the stored one.
						if (helper.m_LogOffDelegate != null && helper.m_LogOffDelegate.Equals(handler)) {
							// Removing inside the loop works only because the loop breaks right
							// after; otherwise the indices would shift under helperNum.
							m_aEventSinkHelpers.RemoveAt(helperNum);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							if (helperCount == 1) {
								// Once the last sink is gone, the connection point's COM reference
								// is released and both fields are cleared, which returns the
								// provider to its state before the first add.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Same steps as add_LogOff, with the handler stored in the new helper's DataDisplay slot.
		/// </summary>
		public void add_DataDisplay(__DGate_DataDisplayEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					Init();

				__DGate_SinkHelper helper = new __DGate_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DataDisplayDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}

		}

		/// <summary>
		/// Same search as remove_LogOff, matching on the DataDisplay slot; helpers for other events
		/// are skipped but still count toward helperCount.
		/// </summary>
		public void remove_DataDisplay(__DGate_DataDisplayEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					return;

				int helperCount = m_aEventSinkHelpers.Count;
				int helperNum = 0;

				if (helperCount > 0) {
					for (; helperNum < helperCount; helperNum++) {
						__DGate_SinkHelper helper = (__DGate_SinkHelper)m_aEventSinkHelpers[helperNum];
						if (helper.m_DataDisplayDelegate != null && helper.m_DataDisplayDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(helperNum);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							if (helperCount == 1) {
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Same steps as add_LogOff, with the handler stored in the DataWrite slot.
		/// </summary>
		public void add_DataWrite(__DGate_DataWriteEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					Init();

				__DGate_SinkHelper helper = new __DGate_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DataWriteDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}

		}

		/// <summary>
		/// Same search as remove_LogOff, matching on the DataWrite slot.
		/// </summary>
		public void remove_DataWrite(__DGate_DataWriteEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					return;

				int helperCount = m_aEventSinkHelpers.Count;
				int helperNum = 0;

				if (helperCount > 0) {
					for (; helperNum < helperCount; helperNum++) {
						__DGate_SinkHelper helper = (__DGate_SinkHelper)m_aEventSinkHelpers[helperNum];
						if (helper.m_DataWriteDelegate != null && helper.m_DataWriteDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(helperNum);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							if (helperCount == 1) {
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// This add/remove pair is the one __DGate_Event declares, so it is what
		/// DGateClass.add_DataRead and remove_DataRead reach.
		/// </summary>
		public void add_DataRead(__DGate_DataReadEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					Init();

				__DGate_SinkHelper helper = new __DGate_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_DataReadDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}

		}

		/// <summary>
		/// Same search as remove_LogOff, matching on the DataRead slot.
		/// </summary>
		public void remove_DataRead(__DGate_DataReadEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					return;

				int helperCount = m_aEventSinkHelpers.Count;
				int helperNum = 0;

				if (helperCount > 0) {
					for (; helperNum < helperCount; helperNum++) {
						__DGate_SinkHelper helper = (__DGate_SinkHelper)m_aEventSinkHelpers[helperNum];
						if (helper.m_DataReadDelegate != null && helper.m_DataReadDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(helperNum);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							if (helperCount == 1) {
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Same steps as add_LogOff, with the handler stored in the Error slot.
		/// </summary>
		public void add_Error(__DGate_ErrorEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					Init();

				__DGate_SinkHelper helper = new __DGate_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_ErrorDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}

		}

		/// <summary>
		/// Same search as remove_LogOff, matching on the Error slot.
		/// </summary>
		public void remove_Error(__DGate_ErrorEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					return;

				int helperCount = m_aEventSinkHelpers.Count;
				int helperNum = 0;

				if (helperCount > 0) {
					for (; helperNum < helperCount; helperNum++) {
						__DGate_SinkHelper helper = (__DGate_SinkHelper)m_aEventSinkHelpers[helperNum];
						if (helper.m_ErrorDelegate != null && helper.m_ErrorDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(helperNum);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							if (helperCount == 1) {
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Only stores the container, and no COM call happens until the first add. obj must
		/// implement the connection-point container interface, or the cast throws here.
		/// </summary>
		public __DGate_EventProvider (object obj) {
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)obj;
		}

		/// <summary>
		/// Dispose unadvises every helper still subscribed and releases the connection point, as
		/// the remove_ of the last helper does, then suppresses finalization.
		/// </summary>
		public void Dispose() {
			System.Threading.Monitor.Enter(this);

			try {
				// With nothing subscribed there is no connection point, so Dispose only suppresses
				// finalization; a second call does the same.
				if (m_ConnectionPoint != null) {
					// Unadvises every helper, whatever event it serves. The helpers keep their
					// delegates and are simply dropped with the list.
					foreach (__DGate_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);

					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion

	/// <summary>
	/// Sink for the XML document's single Error event, with the same one-delegate, one-cookie shape
	/// as __DGate_SinkHelper.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class __DGXML_SinkHelper : __DGXML {
		public __DGXML_ErrorEventHandler m_ErrorDelegate;
		public int m_dwCookie;

		public void Error (string a, string b, string c, string d, string e) {
			if (m_ErrorDelegate != null)
				m_ErrorDelegate.Invoke(a, b, c, d, e);
		}

		/// <summary>
		/// The delegate starts null, so an event arriving before add_Error assigns it is ignored.
		/// </summary>
		internal __DGXML_SinkHelper () {
			m_dwCookie = 0;
			m_ErrorDelegate = null;
		}
	}

	#region Event Provider
	/// <summary>
	/// Uses the same lazy connect, one sink per add and release on last remove as
	/// __DGate_EventProvider, for the document's Error event only.
	/// </summary>
	internal sealed class __DGXML_EventProvider : __DGXML_Event, IDisposable {

		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init () {
			System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
			System.Guid interfaceId;
			// Another fixed 16-byte table, made into the interface id by the Guid byte-array
			// constructor; it differs from the gateway provider's table.
			byte[] interfaceIdBytes = new byte[16];
			interfaceIdBytes[0] = 183; interfaceIdBytes[1] = 153; interfaceIdBytes[2] = 136; interfaceIdBytes[3] = 124;
			interfaceIdBytes[4] = 14; interfaceIdBytes[5] = 62; interfaceIdBytes[6] = 187; interfaceIdBytes[7] = 66;
			interfaceIdBytes[8] = 184; interfaceIdBytes[9] = 68; interfaceIdBytes[10] = 150; interfaceIdBytes[11] = 163;
			interfaceIdBytes[12] = 145; interfaceIdBytes[13] = 197; interfaceIdBytes[14] = 242; interfaceIdBytes[15] = 9;
			interfaceId = new System.Guid(interfaceIdBytes);

			m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();

		}

		public void add_Error(__DGXML_ErrorEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					Init();

				__DGXML_SinkHelper helper = new __DGXML_SinkHelper();
				// The cookie is written into the helper before the handler is attached, as in the
				// gateway provider.
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_ErrorDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}

		}

		public void remove_Error(__DGXML_ErrorEventHandler handler) {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint == null)
					return;

				// Error is this provider's only event, so helperCount equals the number of Error
				// subscriptions; 1 means this removal empties the list.
				int helperCount = m_aEventSinkHelpers.Count;
				int helperNum = 0;

				if (helperCount > 0) {
					for (; helperNum < helperCount; helperNum++) {
						__DGXML_SinkHelper helper = (__DGXML_SinkHelper)m_aEventSinkHelpers[helperNum];
						if (helper.m_ErrorDelegate != null && helper.m_ErrorDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(helperNum);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							if (helperCount == 1) {
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
            }
        }

		/// <summary>
		/// Stores the container only, and the cast throws at once if obj lacks the connection-point
		/// container interface.
		/// </summary>
		public __DGXML_EventProvider (object obj) {
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)obj;
		}

		/// <summary>
		/// Unadvises all Error sinks and releases the connection point; a later add_Error
		/// reconnects through Init.
		/// </summary>
		public void Dispose() {
			System.Threading.Monitor.Enter(this);

			try {
				if (m_ConnectionPoint != null) {
					foreach (__DGXML_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);

					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion

	#region Runtime Callable Wrapper

	/// <summary>
	/// Wrapper for the XML document COM class. The extern InternalCall members have no managed
	/// body, and the runtime dispatches each call to the COM object. ComSourceInterfaces names
	/// __DGXML as its event source, in the double-null-terminated list form that attribute takes.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("E609E87C-1750-45cd-80ee-e4387dd68c9b"),
		System.Runtime.InteropServices.ComSourceInterfaces("DataGate.__DGXML\0\0"),
		System.Runtime.InteropServices.ClassInterface (System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class DGXMLClass : _DGXML, DGXML, __DGXML_Event {

		/// <summary>
		/// Takes an element name as a BSTR and returns an int; the Elements and Values accessors
		/// below take an int element id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809364)]
		public virtual extern  int ElementID ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strElementName);

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809365)]
		public virtual extern  string ElementValue ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strElementName);

		/// <summary>
		/// Elements and Values are COM indexed properties keyed by element id; C# reaches them as
		/// get_ and set_ methods.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1745027083)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern  string get_Elements ([System.Runtime.InteropServices.In] int v_lngElementID);

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1745027084)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern  string get_Values ([System.Runtime.InteropServices.In] int v_lngElementID);

		/// <summary>
		/// Has the same DispId as get_Values because it is the put half of that one COM property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1745027084)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern  void set_Values ([System.Runtime.InteropServices.In] int v_lngElementID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strValue);

		/// <summary>
		/// Read-only: there is no setter, so the root name can only be read.
		/// </summary>
		[System.Runtime.InteropServices.DispId (1745027085)]
		public virtual extern  string DocumentElement { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027085)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
	}

	/// <summary>
	/// No member has the value 0, so a default or unset DGXMLError is none of these; the no-error
	/// value is 1.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute ("13577157-B991-42C6-9ABC-AF6257880D63")]
	public enum DGXMLError {
		DGXML_ERROR_NONE = 1,
		DGXML_ERROR_SCHEMA_INVALID = 2,
		DGXML_ERROR_SCHEMA_NOT_FOUND = 3,
		DGXML_ERROR_XML_CREATE = 4,
		DGXML_ERROR_XML_INVALID_ROOT_ELEMENT = 5,
		DGXML_ERROR_XML_ELEMENT_INVALID_INDEX = 6,
		DGXML_ERROR_XML_ELEMENT_VALUE_SET = 7,
		DGXML_ERROR_XML_ELEMENT_VALUE_GET = 8,
		DGXML_ERROR_XML_ELEMENT_NAME_GET = 9,
		DGXML_ERROR_XML_CREATE_ELEMENT = 10,
		DGXML_ERROR_XML_CREATE_ELEMENT_NOT_FOUND = 11,
		DGXML_ERROR_XML_FILE_NOT_FOUND = 12,
		DGXML_ERROR_XML_FILE_INVALID = 13,
		DGXML_ERROR_XML_ROOT_ELEMENT_NOT_FOUND = 14
	}

	/// <summary>
	/// Also starts at 1, so a zero value is neither NOT_SET nor SET.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute ("3150CE3E-C626-4518-9E9B-0F0B2A5994A4")]
	public enum DGXMLStatus {
		DGXML_NOT_SET = 1,
		DGXML_SET = 2
	}

	/// <summary>
	/// Wrapper for the gateway COM class. FCanCreate marks it creatable, and through the DGate
	/// interface's CoClass attribute, new DGate() builds one.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("BC605157-4C2A-4a22-A499-196D958B42A4"),
		System.Runtime.InteropServices.ComSourceInterfaces("DataGate.__DGate\0\0"),
		System.Runtime.InteropServices.TypeLibType (System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate),
		System.Runtime.InteropServices.ClassInterface (System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class DGateClass : _DGate, DGate, __DGate_Event {

		/// <summary>
		/// r_objDGXML is In/Out, so the call may replace the caller's DGXML reference as well as
		/// return a result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809362)]
		public virtual extern  DGateResult DataRead ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] ref DataGate.DGXML r_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809365)]
		public virtual extern  DGateResult DataWrite ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML v_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809366)]
		public virtual extern  DGateResult DataDisplay ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML v_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		/// <summary>
		/// r_blnCancel is In/Out, so the gateway may change it before returning.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809368)]
		public virtual extern  DGateResult LogOff ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool r_blnCancel);

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809373)]
		public virtual extern  DataGate.DGXML CreateDGXML ();

		/// <summary>
		/// The schema name goes as a BSTR, and the returned document is marshalled as an interface
		/// pointer typed DGXML.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809396)]
		public virtual extern  DataGate.DGXML CreateDGXMLFromSchema ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strXMLSchemaName);

		/// <summary>
		/// add_DataRead and remove_DataRead carry no DispId. They implement __DGate_Event, and the
		/// runtime routes them to the __DGate_EventProvider named on that interface, not to a
		/// method of the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern  void add_DataRead (DataGate.__DGate_DataReadEventHandler handler);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern  void remove_DataRead (DataGate.__DGate_DataReadEventHandler handler);
	}

	/// <summary>
	/// Values start at 1, so 0, the default of an unset field, names no request.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute ("70131C99-3084-4A1a-9435-4A6263660E28")]
	public enum DGateRequest {
		DG_REQUEST_DATA_UNIQUE_ID = 1,
		DG_REQUEST_DISPLAY_ALL = 2,
		DG_REQUEST_UPDATE_UNIQUE_ID = 3
	}

	/// <summary>
	/// Success is -1, not 0, and every failure is positive. A success check must compare with
	/// DG_RESULT_SUCCESFUL rather than test for zero, and a default DGateResult of 0 matches no
	/// member.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute ("3667A767-6BFD-40F8-89AF-CC3C252BF8B6")]
	public enum DGateResult {
		DG_RESULT_SUCCESFUL = -1,
		DG_RESULT_FAILED = 1,
		DG_RESULT_CANCEL = 2,
		DG_RESULT_INVALID_REQUEST = 3,
		DG_RESULT_RESEND_REQUEST = 4,
		DG_RESULT_NO_CLIENT_RESPONSE = 5,
		DG_RESULT_UNKNOWN_APPLICATION_TYPE = 6,
		DG_RESULT_INVALID_XML = 7,
		DG_RESULT_UNIQUE_ID_NOT_FOUND = 8,
		DG_RESULT_PP_XML_NOT_FOUND = 9,
		DG_RESULT_PP_XML_INVALID = 10
	}

	/// <summary>
	/// Hidden interface with the gateway's call DispIds plus program and company properties that
	/// _DGate does not have.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("A77C688C-A982-4F97-87BA-3DF51C1C7681"),
		System.Runtime.InteropServices.TypeLibType (System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public interface DGate___v0 {

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809362)]
		DGateResult DataRead ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] ref DataGate.DGXML r_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809365)]
		DGateResult DataWrite ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML v_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809366)]
		DGateResult DataDisplay ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML v_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809368)]
		DGateResult LogOff ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool r_blnCancel);

		[System.Runtime.InteropServices.DispId (1745027080)]
		string ProgramVersion { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027080)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

		[System.Runtime.InteropServices.DispId (1745027079)]
		string ProgramName { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027079)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027079)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

		[System.Runtime.InteropServices.DispId (1745027078)]
		string ProgramCopyright { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027078)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027078)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

		/// <summary>
		/// ProgramBuild, ProgramVersionMajor and ProgramVersionMinor are 16-bit shorts, so each
		/// holds values from -32768 to 32767.
		/// </summary>
		[System.Runtime.InteropServices.DispId (1745027077)]
		short ProgramBuild { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027077)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027077)] [param: System.Runtime.InteropServices.In] set; }

		[System.Runtime.InteropServices.DispId (1745027076)]
		string ProductName { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027076)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027076)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

		[System.Runtime.InteropServices.DispId (1745027075)]
		string CompanyName { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027075)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027075)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

		[System.Runtime.InteropServices.DispId (1745027073)]
		short ProgramVersionMajor { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027073)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027073)] [param: System.Runtime.InteropServices.In] set; }

		[System.Runtime.InteropServices.DispId (1745027072)]
		short ProgramVersionMinor { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027072)] get; [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027072)] [param: System.Runtime.InteropServices.In] set; }

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809373)]
		DataGate.DGXML CreateDGXML ();

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809396)]
		DataGate.DGXML CreateDGXMLFromSchema ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strXMLSchemaName);
	}
	#endregion

	#region Interfaces and delegates

	/// <summary>
	/// The DGate class interface: the calls that DGateClass carries.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("998C8E53-E342-41EA-8F10-6953AFDA5133"),
		System.Runtime.InteropServices.TypeLibType (System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface _DGate {
		/// <summary>
		/// The DispIds here match those on DGateClass and DGate___v0 member by member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809362)]
		DGateResult DataRead ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] ref DataGate.DGXML r_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809365)]
		DGateResult DataWrite ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML v_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809366)]
		DGateResult DataDisplay ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML v_objDGXML, [System.Runtime.InteropServices.In] DataGate.DGateRequest v_lngRequest);

		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809368)]
		DGateResult LogOff ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool r_blnCancel);

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809373)]
		DataGate.DGXML CreateDGXML ();

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809396)]
		DataGate.DGXML CreateDGXMLFromSchema ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strXMLSchemaName);
	}

	/// <summary>
	/// Shares _DGate's GUID and adds the event interface; its CoClass attribute makes new DGate()
	/// construct a DGateClass.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("998C8E53-E342-41EA-8F10-6953AFDA5133"),
		System.Runtime.InteropServices.CoClass (typeof(DGateClass))]
	public interface DGate : _DGate, __DGate_Event {
	}

	/// <summary>
	/// The event source of DGate: the gateway calls these on every advised sink.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("4D762B38-6D39-46F8-8C95-C8EAB4D79EE0"),
		System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch),
		System.Runtime.InteropServices.TypeLibType (System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface __DGate {
		/// <summary>
		/// The DispIds 1 to 5 are the numbers the COM source uses to call a sink's event methods;
		/// they are separate from the DispIds on _DGate.
		/// </summary>
		[System.Runtime.InteropServices.DispId (1)]
		void LogOff ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool a);

		/// <summary>
		/// c is In/Out: the DGateResult a handler sets goes back to the gateway.
		/// </summary>
		[System.Runtime.InteropServices.DispId (2)]
		void DataDisplay ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML a, [System.Runtime.InteropServices.In] DataGate.DGateRequest b, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref DataGate.DGateResult c);

		[System.Runtime.InteropServices.DispId (3)]
		void DataWrite ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] DataGate.DGXML a, [System.Runtime.InteropServices.In] DataGate.DGateRequest b, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref DataGate.DGateResult c);

		/// <summary>
		/// a is In/Out as well, so a handler may return a different DGXML along with the result.
		/// </summary>
		[System.Runtime.InteropServices.DispId (4)]
		void DataRead ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] ref DataGate.DGXML a, [System.Runtime.InteropServices.In] DataGate.DGateRequest b, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref DataGate.DGateResult c);

		/// <summary>
		/// All five arguments are BSTRs passed in only; nothing returns to the source.
		/// </summary>
		[System.Runtime.InteropServices.DispId (5)]
		void Error ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string a, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string b, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string c, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string d, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string e);
	}

	/// <summary>
	/// C# cannot let a method implement an interface event, so the subscription is a pair of
	/// methods, as __DGate_EventProvider carries them. DataRead is the only event subscribed to.
	/// </summary>
	[System.Runtime.InteropServices.ComEventInterface (typeof(__DGate), typeof(__DGate_EventProvider)),
		System.Runtime.InteropServices.ComVisible (false)]
	public interface __DGate_Event {
		void add_DataRead(__DGate_DataReadEventHandler handler);
		void remove_DataRead(__DGate_DataReadEventHandler handler);
	}

	/// <summary>
	/// These delegates mirror the __DGate event signatures parameter for parameter, ref included,
	/// so the sink helper forwards each call unchanged. ComVisible(false) keeps them out of COM.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible (false)]
	public delegate void __DGate_LogOffEventHandler(ref bool a);
	[System.Runtime.InteropServices.ComVisible (false)]
	public delegate void __DGate_DataDisplayEventHandler(DGXML a, DGateRequest b, ref DGateResult c);
	[System.Runtime.InteropServices.ComVisible (false)]
	public delegate void __DGate_DataWriteEventHandler(DGXML a, DGateRequest b, ref DGateResult c);
	[System.Runtime.InteropServices.ComVisible (false)]
	public delegate void __DGate_DataReadEventHandler(ref DGXML a, DGateRequest b, ref DGateResult c);
	[System.Runtime.InteropServices.ComVisible (false)]
	public delegate void __DGate_ErrorEventHandler(string a, string b, string c, string d, string e);

	/// <summary>
	/// The DGXML class interface: the calls that DGXMLClass carries. Values is a COM indexed
	/// property, which C# reaches as get_Values and set_Values.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("3938C53B-0269-45D7-8FEB-1F83121C1CD2"),
		System.Runtime.InteropServices.TypeLibType (System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface _DGXML {
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809364)]
		int ElementID ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strElementName);

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1610809365)]
		string ElementValue ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strElementName);

		/// <summary>
		/// Elements and Values both take an element id; Values also has a setter, while Elements is
		/// read-only.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1745027083)]
		[System.Runtime.CompilerServices.SpecialName]
		string get_Elements ([System.Runtime.InteropServices.In] int v_lngElementID);

		[return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1745027084)]
		[System.Runtime.CompilerServices.SpecialName]
		string get_Values ([System.Runtime.InteropServices.In] int v_lngElementID);

		/// <summary>
		/// Shares its DispId with get_Values above, as the put half of the same COM property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId (1745027084)]
		[System.Runtime.CompilerServices.SpecialName]
		void set_Values ([System.Runtime.InteropServices.In] int v_lngElementID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string v_strValue);

		/// <summary>
		/// The name of the document's root element, which names its document type.
		/// </summary>
		[System.Runtime.InteropServices.DispId (1745027085)]
		string DocumentElement { [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId (1745027085)] [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
	}

	/// <summary>
	/// Shares _DGXML's GUID; the CoClass attribute makes new DGXML() construct a DGXMLClass.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("3938C53B-0269-45D7-8FEB-1F83121C1CD2"),
		System.Runtime.InteropServices.CoClass (typeof(DGXMLClass))]
	public interface DGXML : _DGXML {
	}

	/// <summary>
	/// Event source of the XML document. Its only event is Error with five BSTR arguments, which
	/// reaches managed code through __DGXML_SinkHelper.
	/// </summary>
	[System.Runtime.InteropServices.ComImport,
		System.Runtime.InteropServices.Guid("7C8899B7-3E0E-42BB-B844-96A391C5F209"),
		System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch),
		System.Runtime.InteropServices.TypeLibType (System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	public interface __DGXML {
		[System.Runtime.InteropServices.DispId (1)]
		void Error ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string a, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string b, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string c, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string d, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string e);
	}

	/// <summary>
	/// Pairs the __DGXML source interface with __DGXML_EventProvider for the runtime.
	/// </summary>
	[System.Runtime.InteropServices.ComEventInterface (typeof(__DGXML), typeof(__DGXML_EventProvider)),
		System.Runtime.InteropServices.ComVisible (false)]
	public interface __DGXML_Event {
	}

	/// <summary>
	/// Matches __DGXML.Error, so __DGXML_SinkHelper can pass its five strings straight through.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible (false)]
	public delegate void __DGXML_ErrorEventHandler(string a, string b, string c, string d, string e);

	#endregion
}

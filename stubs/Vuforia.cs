// Stand-in for the AR camera SDK (namespace Vuforia): a data set is read from
// StreamingAssets/QCAR/<name>.xml, activating it gives one GameObject with a TrackableBehaviour per
// target, and the start or a test tells a target that the camera sees it or lost it (SetStatus),
// which calls the target's registered handlers. No camera, no image recognition.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// Told by a TrackableBehaviour when its tracking status changes.
	/// </summary>
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	/// <summary>
	/// One target of a data set, as read from the data set's XML file.
	/// </summary>
	public class DataSetTarget
	{
		public string Name { get; private set; }

		public DataSetTarget(string name)
		{
			Name = name;
		}
	}

	/// <summary>
	/// The component that stands for one target in the scene.
	/// </summary>
	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status
		{
			NOT_FOUND,
			UNKNOWN,
			UNDEFINED,
			DETECTED,
			TRACKED,
			EXTENDED_TRACKED
		}

		private readonly List<ITrackableEventHandler> mHandlers = new List<ITrackableEventHandler>();
		private Status mStatus = Status.NOT_FOUND;
		private DataSetTarget mTrackable;

		/// <summary>The target's name from the data set.</summary>
		public string TrackableName
		{
			get
			{
				return mTrackable != null ? mTrackable.Name : null;
			}
		}

		/// <summary>The data set entry this behaviour stands for (what DataSet.Contains looks for).</summary>
		public DataSetTarget Trackable
		{
			get
			{
				return mTrackable;
			}
		}

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
		{
			if (handler != null && !mHandlers.Contains(handler))
			{
				mHandlers.Add(handler);
			}
		}

		/// <summary>
		/// For the start and the tests: the camera now sees the target (DETECTED, TRACKED,
		/// EXTENDED_TRACKED) or lost it (NOT_FOUND). Every registered handler gets
		/// (previous status, new status), then the new status is kept.
		/// </summary>
		public void SetStatus(Status newStatus)
		{
			Status previous = mStatus;
			mStatus = newStatus;
			foreach (ITrackableEventHandler handler in mHandlers.ToArray())
			{
				handler.OnTrackableStateChanged(previous, newStatus);
			}
		}

		internal void SetTrackable(DataSetTarget target)
		{
			mTrackable = target;
		}
	}

	/// <summary>
	/// A set of targets read from StreamingAssets/QCAR/NAME.xml.
	/// </summary>
	public class DataSet
	{
		private readonly List<DataSetTarget> mTargets = new List<DataSetTarget>();

		internal IList<DataSetTarget> Targets
		{
			get
			{
				return mTargets;
			}
		}

		internal static string PathOf(string name)
		{
			return Application.streamingAssetsPath + "/QCAR/" + name + ".xml";
		}

		public static bool Exists(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			return File.Exists(PathOf(name));
		}

		/// <summary>
		/// Reads the data set's XML: every element with a name attribute under the Tracking element
		/// is one target. False when the file is missing or is not readable XML.
		/// </summary>
		public bool Load(string name)
		{
			if (!Exists(name))
			{
				return false;
			}
			XDocument document;
			try
			{
				document = XDocument.Load(PathOf(name));
			}
			catch (XmlException)
			{
				return false;
			}
			XElement tracking = document.Descendants().FirstOrDefault(e => e.Name.LocalName == "Tracking");
			if (tracking == null)
			{
				return false;
			}
			mTargets.Clear();
			foreach (XElement element in tracking.Descendants())
			{
				XAttribute nameAttribute = element.Attribute("name");
				if (nameAttribute != null && nameAttribute.Value.Length > 0)
				{
					mTargets.Add(new DataSetTarget(nameAttribute.Value));
				}
			}
			return true;
		}

		public bool Contains(DataSetTarget trackable)
		{
			return trackable != null && mTargets.Contains(trackable);
		}
	}

	/// <summary>
	/// Base of the trackers that TrackerManager hands out.
	/// </summary>
	public abstract class Tracker
	{
	}

	/// <summary>
	/// Makes data sets and activates them: one GameObject with a TrackableBehaviour per target.
	/// </summary>
	public class ObjectTracker : Tracker
	{
		private readonly List<DataSet> mActive = new List<DataSet>();

		public DataSet CreateDataSet()
		{
			return new DataSet();
		}

		public bool ActivateDataSet(DataSet dataSet)
		{
			if (dataSet == null)
			{
				return false;
			}
			if (mActive.Contains(dataSet))
			{
				return true;
			}
			mActive.Add(dataSet);
			StateManager stateManager = TrackerManager.Instance.GetStateManager();
			foreach (DataSetTarget target in dataSet.Targets)
			{
				TrackableBehaviour behaviour = new GameObject(target.Name).AddComponent<TrackableBehaviour>();
				behaviour.SetTrackable(target);
				stateManager.Add(behaviour);
			}
			return true;
		}
	}

	/// <summary>
	/// Keeps the TrackableBehaviours of the activated data sets.
	/// </summary>
	public class StateManager
	{
		private readonly List<TrackableBehaviour> mBehaviours = new List<TrackableBehaviour>();

		/// <summary>The behaviours whose objects still exist.</summary>
		public IEnumerable<TrackableBehaviour> GetTrackableBehaviours()
		{
			mBehaviours.RemoveAll(b => b == null);
			return mBehaviours.ToArray();
		}

		/// <summary>
		/// For the start and the tests: the behaviour of the target with this name, or null.
		/// </summary>
		public TrackableBehaviour FindTrackable(string name)
		{
			foreach (TrackableBehaviour behaviour in GetTrackableBehaviours())
			{
				if (behaviour.TrackableName == name)
				{
					return behaviour;
				}
			}
			return null;
		}

		internal void Add(TrackableBehaviour behaviour)
		{
			mBehaviours.Add(behaviour);
		}
	}

	/// <summary>
	/// Hands out the trackers (made on first request) and the state manager.
	/// </summary>
	public class TrackerManager
	{
		private static TrackerManager sInstance;

		private readonly Dictionary<Type, Tracker> mTrackers = new Dictionary<Type, Tracker>();
		private readonly StateManager mStateManager = new StateManager();

		static TrackerManager()
		{
			// A new run of the app (Engine.Reset) starts with no trackers and no trackables.
			Engine.OnReset += Reset;
		}

		public static TrackerManager Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = new TrackerManager();
				}
				return sInstance;
			}
		}

		/// <summary>
		/// For the start and the tests: forget every tracker, data set and trackable, as a fresh
		/// start of the app would (Engine.Reset calls it too).
		/// </summary>
		public static void Reset()
		{
			sInstance = null;
		}

		public T GetTracker<T>() where T : Tracker, new()
		{
			Tracker tracker;
			if (!mTrackers.TryGetValue(typeof(T), out tracker))
			{
				tracker = new T();
				mTrackers[typeof(T)] = tracker;
			}
			return (T)tracker;
		}

		public StateManager GetStateManager()
		{
			return mStateManager;
		}
	}
}

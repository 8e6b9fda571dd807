// Stands in for NGUI's EventDelegate: a call to a delegate, or to a method named on a target
// MonoBehaviour (found by reflection, private and base-class methods included) with its parameters.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate {
	public delegate void Callback();

	[Serializable]
	public class Parameter {
		public object value;
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;
	[SerializeField] Parameter[] mParameters;

	public EventDelegate() { }

	public EventDelegate(Callback call) {
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName) {
		mTarget = target;
		mMethodName = methodName;
		MethodInfo method = FindMethod(target, methodName);
		ParameterInfo[] infos = method == null ? new ParameterInfo[0] : method.GetParameters();
		mParameters = new Parameter[infos.Length];
		for (int i = 0; i < infos.Length; i++) mParameters[i] = new Parameter();
	}

	public Parameter[] parameters { get { return mParameters; } }

	static MethodInfo FindMethod(MonoBehaviour target, string name) {
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		if (target == null || string.IsNullOrEmpty(name)) return null;
		for (Type type = target.GetType(); type != null; type = type.BaseType) {
			foreach (MethodInfo m in type.GetMethods(flags)) {
				if (m.Name == name) return m;
			}
		}
		return null;
	}

	/// <summary>Calls the delegate or method; false when there is nothing to call or its target was destroyed.</summary>
	public bool Execute() {
		if (mCallback != null) {
			if (mCallback.Target is UnityEngine.Object && (UnityEngine.Object)mCallback.Target == null) return false;
			mCallback();
			return true;
		}
		MethodInfo method = FindMethod(mTarget, mMethodName);
		if (method == null) return false;
		object[] args = null;
		if (mParameters != null && mParameters.Length > 0) {
			args = new object[mParameters.Length];
			for (int i = 0; i < args.Length; i++) args[i] = mParameters[i].value;
		}
		try {
			method.Invoke(mTarget, args);
		} catch (TargetInvocationException ex) {
			ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
		}
		return true;
	}

	/// <summary>Runs every delegate of the list; an error in one is logged and the rest still run.</summary>
	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) {
			if (del == null) continue;
			try {
				del.Execute();
			} catch (Exception ex) {
				Debug.LogException(ex);
			}
		}
	}

	public static void Set(List<EventDelegate> list, EventDelegate del) {
		list.Clear();
		list.Add(del);
	}
}

// Stand-in for the Unity engine's WWW and WWWForm: no socket is opened; a host registered with Host.RegisterWebHost answers next frame.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		Dictionary<string, string> m_Fields = new Dictionary<string, string>();

		public WWWForm() { }

		public void AddField(string fieldName, string value) { m_Fields[fieldName] = value ?? ""; }

		public void AddField(string fieldName, int i) { m_Fields[fieldName] = i.ToString(); }

		public IDictionary<string, string> Fields { get { return new ReadOnlyDictionary<string, string>(m_Fields); } }
	}

	public sealed class WWW : IDisposable
	{
		static List<WWW> s_Pending = new List<WWW>();

		string m_Url;
		WWWForm m_Form;
		int m_Frame;
		bool m_IsDone;
		string m_Text = "";
		string m_Error;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			m_Url = url;
			m_Form = form;
			m_Frame = Engine.s_Frame;
			s_Pending.Add(this);
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_IsDone; } }
		public string text { get { return m_IsDone ? m_Text : ""; } }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
		public string error { get { return m_Error; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }

		/// <summary>
		/// Dispose does nothing in this stub, so a disposed request stays pending and is still
		/// answered. Unity's Dispose aborts a request in progress.
		/// </summary>
		public void Dispose() { }

		internal static void Clear() { s_Pending.Clear(); }

		// Requests made before this frame get their answer.
		internal static void AnswerPending()
		{
			foreach (WWW w in s_Pending.ToArray())
			{
				if (w.m_Frame >= Engine.s_Frame) continue;
				s_Pending.Remove(w);
				w.Answer();
			}
		}

		void Answer()
		{
			Func<string, WWWForm, string> handler = null;
			Uri uri;
			if (Host.Reachability != NetworkReachability.NotReachable && Uri.TryCreate(m_Url, UriKind.Absolute, out uri))
			{
				Host.s_WebHosts.TryGetValue(uri.Host, out handler);
			}
			if (handler == null)
			{
				m_Error = "Could not resolve host";
			}
			else
			{
				try { m_Text = handler(m_Url, m_Form ?? new WWWForm()) ?? ""; }
				catch (Exception e) { m_Error = e.Message; m_Text = ""; }
			}
			m_IsDone = true;
		}
	}
}

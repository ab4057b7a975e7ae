// Stand-in for PygmyMonkey WebRequest (PygmyMonkey.WebRequest.WebRequest): a GET through the engine stand-in's WWW,
// polled every frame by a coroutine of the owner (or of the stand-ins' hidden object). The delay counts unscaled game
// time; the timeout and elapsedDuration count real time, as the WWW stand-in answers in real time (a fast frame loop
// must not time out a request still being answered). The callback runs once, on the player loop. Not PygmyMonkey's code.
using System;
using System.Collections;
using System.Diagnostics;
using StandIns;
using UnityEngine;

namespace PygmyMonkey.WebRequest
{
	public class WebRequest
	{
		public enum State { NO_RESULT, DONE, ERROR, TIMEOUT }

		State state = State.NO_RESULT;

		public WWW www { get; private set; }

		// Seconds from sending the request to its end (the delay not included).
		public float elapsedDuration { get; private set; }

		public State GetState() { return state; }

		public static WebRequest Request(string url, float timeout, MonoBehaviour owner, Action<WebRequest> callback)
		{
			return Request(url, timeout, 0f, owner, callback);
		}

		public static WebRequest Request(string url, float timeout, float delay, MonoBehaviour owner, Action<WebRequest> callback)
		{
			WebRequest request = new WebRequest();
			MonoBehaviour runner = owner != null ? owner : ServiceLoop.Host.GetComponent<ServiceLoopRunner>();
			runner.StartCoroutine(request.Run(url, timeout, delay, callback));
			return request;
		}

		IEnumerator Run(string url, float timeout, float delay, Action<WebRequest> callback)
		{
			yield return null;
			for (float waited = 0f; waited < delay; waited += Time.unscaledDeltaTime)
				yield return null;
			ServiceLoop.Log("WebRequest: GET " + url);
			www = new WWW(url);
			Stopwatch clock = Stopwatch.StartNew();
			while (!www.isDone)
			{
				if (clock.Elapsed.TotalSeconds >= timeout)
				{
					state = State.TIMEOUT;
					break;
				}
				yield return null;
			}
			elapsedDuration = (float)clock.Elapsed.TotalSeconds;
			if (state == State.NO_RESULT)
				state = string.IsNullOrEmpty(www.error) ? State.DONE : State.ERROR;
			ServiceLoop.Log("WebRequest: " + state + " after " + elapsedDuration + " s: " + url);
			if (callback != null)
				callback(this);
		}
	}
}

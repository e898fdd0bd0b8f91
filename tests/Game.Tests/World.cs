using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test class: a fresh world per test, and the objects a scene would hold for the
/// script under test. Screen 1024x768, so with the camera at (0,0) a world point (x,y) is under the
/// screen point (x+512, y+384).
/// </summary>
public abstract class World : IDisposable {
	GameServer server;

	/// <summary>Every test starts offline: the game's hosts lead to a closed port on this machine.</summary>
	protected World() {
		Host.Reset();
		Play_pause.pause_bool = false;
		var closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
		closed.Stop();
	}

	/// <summary>Starts the server stand-in on a free port and points the game's hosts at it.</summary>
	protected GameServer Online() {
		server = new GameServer(0);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		return server;
	}

	public void Dispose() { server?.Stop(); }

	protected static GameObject MainCamera(float x = 0, float y = 0) {
		var g = new GameObject("Main Camera") { tag = "MainCamera" };
		g.AddComponent<Camera>();
		g.AddComponent<AudioSource>();
		g.transform.position = new Vector3(x, y, -10);
		return g;
	}

	protected static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>An object the scene holds hidden.</summary>
	protected static GameObject Off(string name, GameObject parent = null) {
		var g = Obj(name, parent);
		g.SetActive(false);
		return g;
	}

	/// <summary>An object with a box collider of the given size (and tag), tappable at its position.</summary>
	protected static GameObject Tappable(string name, float x, float y, float size = 50, string tag = null, GameObject parent = null) {
		var g = Obj(name, parent, x, y);
		if (tag != null) g.tag = tag;
		g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return g;
	}

	protected static AudioClip Clip(float seconds) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false); }

	protected static AudioSource Sound(GameObject g, float seconds) {
		var a = g.AddComponent<AudioSource>();
		a.playOnAwake = false;
		a.clip = Clip(seconds);
		return a;
	}

	protected static GameObject[] Objs(params string[] names) {
		var list = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) list[i] = Obj(names[i]);
		return list;
	}
}

// A plain stand-in for the Unity engine, which cannot be had here: only what the scripts in src/ call and
// what the host's part needs. Its state is static, as Unity's is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// As Unity's, a value reaches only a method that takes one.
		internal void Call( string method, params object[] args )
		{
			MethodInfo info = GetType().GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			info?.Invoke( this, info.GetParameters().Length == 0 ? null : args );
		}
	}

	public class GameObject
	{
		static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject( string name )
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add( this );
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add( component );
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive( bool value ) { activeSelf = value; }

		public static GameObject Find( string name ) { return all.Find( g => g.name == name ); }

		/// <summary>Calls the named method, public or private, on every script of this object.</summary>
		public void SendMessage( string methodName, object value )
		{
			foreach ( MonoBehaviour m in components.OfType<MonoBehaviour>() )
				m.Call( methodName, value );
		}

		/// <summary>The engine's part: a new, empty scene, and one frame of the given length.</summary>
		public static void NewScene()
		{
			all.Clear();
			Time.time = 0;
			Application.loadedLevelName = "";
		}

		public static void PlayFrame( float deltaTime )
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach ( string method in new[] { "Start", "Update", "LateUpdate" } )
				foreach ( GameObject g in all.Where( g => g.activeSelf ).ToList() )
					foreach ( MonoBehaviour m in g.components.OfType<MonoBehaviour>().Where( m => m.enabled ).ToList() )
						if ( method != "Start" || !m.started )
						{
							m.started = true;
							m.Call( method );
						}
		}
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.AngleAxis( 0, Vector3.forward );

		public void SetParent( Transform parent ) { parent.children.Add( this ); }

		// Angles in degrees, 0 to 360, in the order z, then x, then y.
		public Vector3 eulerAngles
		{
			get
			{
				Num.Quaternion q = rotation.value;
				float x = MathF.Asin( Math.Clamp( 2 * ( q.W * q.X - q.Y * q.Z ), -1, 1 ) );
				float y = MathF.Atan2( 2 * ( q.W * q.Y + q.X * q.Z ), 1 - 2 * ( q.X * q.X + q.Y * q.Y ) );
				float z = MathF.Atan2( 2 * ( q.W * q.Z + q.X * q.Y ), 1 - 2 * ( q.X * q.X + q.Z * q.Z ) );
				return new Vector3( Degrees( x ), Degrees( y ), Degrees( z ) );
			}
		}

		static float Degrees( float radians ) { return ( radians * Quaternion.Rad2Deg + 360 ) % 360; }

		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp( Vector3 a, Vector3 b, float t )
		{
			t = Math.Clamp( t, 0, 1 );
			return new Vector3( a.x + ( b.x - a.x ) * t, a.y + ( b.y - a.y ) * t, a.z + ( b.z - a.z ) * t );
		}

		public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public struct Quaternion
	{
		internal const float Rad2Deg = 180 / MathF.PI;
		internal Num.Quaternion value;

		Quaternion( Num.Quaternion value ) { this.value = value; }

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			return new Quaternion( Num.Quaternion.CreateFromAxisAngle( Num.Vector3.Normalize( new Num.Vector3( axis.x, axis.y, axis.z ) ), angle / Rad2Deg ) );
		}

		// The turn from a to b, taken from their difference so that small angles stay exact.
		public static float Angle( Quaternion a, Quaternion b )
		{
			Num.Quaternion d = Num.Quaternion.Conjugate( a.value ) * b.value;
			return 2 * MathF.Atan2( new Num.Vector3( d.X, d.Y, d.Z ).Length(), MathF.Abs( d.W ) ) * Rad2Deg;
		}

		public static Quaternion RotateTowards( Quaternion from, Quaternion to, float maxDegreesDelta )
		{
			float angle = Angle( from, to );
			return angle <= maxDegreesDelta ? to : new Quaternion( Num.Quaternion.Slerp( from.value, to.value, maxDegreesDelta / angle ) );
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range( int min, int max ) { return random.Next( min, max ); }

		public static float Range( float min, float max ) { return min + random.NextSingle() * ( max - min ); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// The scenes are not here: loading one only makes it the loaded one.
		public static void LoadLevel( string name ) { loadedLevelName = name; }
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( message ); }
	}
}

// Stand-in for Unity's Transform (a plain replacement, not the engine): the 2D hierarchy. A rotation is one angle
// about z; position and eulerAngles are world values, the local ones are relative to the parent.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform up;
		readonly List<Transform> children = new List<Transform>();
		float angle;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return up; }
			set
			{
				for (var t = value; t; t = t.up) if (t == this) return; // Unity refuses a child as parent
				Vector3 p = position;
				float a = worldAngle;
				Attach(value);
				position = p;
				worldAngle = a;
			}
		}
		internal void Attach(Transform p)
		{
			if (!ReferenceEquals(up, null)) up.children.Remove(this);
			up = p;
			if (p) p.children.Add(this);
		}
		internal void CopyLocal(Transform o) { localPosition = o.localPosition; localScale = o.localScale; angle = o.angle; }

		float worldAngle
		{
			get { return up ? up.worldAngle + angle : angle; }
			set { angle = up ? value - up.worldAngle : value; }
		}
		internal Vector3 lossyScale
		{
			get { Vector3 s = up ? up.lossyScale : new Vector3(1, 1, 1); return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z); }
		}
		Vector3 Point(Vector3 p)
		{
			Vector3 r = localPosition + Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
			return up ? up.Point(r) : r;
		}
		Vector3 Local(Vector3 p)
		{
			p = Turn((up ? up.Local(p) : p) - localPosition, -angle);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 position
		{
			get { return up ? up.Point(localPosition) : localPosition; }
			set { localPosition = up ? up.Local(value) : value; }
		}
		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, (worldAngle % 360 + 360) % 360); }
			set { worldAngle = value.z; }
		}
		public Quaternion rotation { get { return new Quaternion(worldAngle); } set { worldAngle = value.angle; } }
		public Vector3 right
		{
			get { return TransformDirection(Vector3.right); }
			// Only the x and y of the value count here: they set the angle about z, and a value
			// with both zero is ignored. Unity turns the transform in 3D so that its right axis
			// points along the value.
			set { if (value.x != 0 || value.y != 0) worldAngle = (float)(Math.Atan2(value.y, value.x) * 180 / Math.PI); }
		}
		public void Translate(Vector3 v) { position = position + TransformDirection(v); }
		public Vector3 TransformDirection(Vector3 v) { return Turn(v, worldAngle); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double a = degrees * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta, anchoredPosition;
	}
}

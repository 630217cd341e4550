/*
 * Replacement for the save system's serializers: one per type ES2Init names. Those whose values the
 * game writes (int, float, string and, for ES2_Sprite, Vector2, Rect and Texture2D) read and write
 * for real; the others hold their constructor only.
 */
using System;
using UnityEngine;

public sealed class ES2_int : ES2Type {
	public ES2_int() : base(typeof(int)) { }
	public override void Write(object data, ES2Writer writer) { writer.stream.Write((int)data); }
	public override object Read(ES2Reader reader) { return reader.stream.ReadInt32(); }
}

public sealed class ES2_float : ES2Type {
	public ES2_float() : base(typeof(float)) { }
	public override void Write(object data, ES2Writer writer) { writer.stream.Write((float)data); }
	public override object Read(ES2Reader reader) { return reader.stream.ReadSingle(); }
}

public sealed class ES2_string : ES2Type {
	public ES2_string() : base(typeof(string)) { }
	public override void Write(object data, ES2Writer writer) { writer.stream.Write((string)data); }
	public override object Read(ES2Reader reader) { return reader.stream.ReadString(); }
}

public sealed class ES2_Vector2 : ES2Type {
	public ES2_Vector2() : base(typeof(Vector2)) { }
	public override void Write(object data, ES2Writer writer) {
		Vector2 v = (Vector2)data;
		writer.Write(v.x);
		writer.Write(v.y);
	}
	public override object Read(ES2Reader reader) { return new Vector2(reader.Read<float>(), reader.Read<float>()); }
}

public sealed class ES2_Rect : ES2Type {
	public ES2_Rect() : base(typeof(Rect)) { }
	public override void Write(object data, ES2Writer writer) {
		Rect r = (Rect)data;
		writer.Write(r.x);
		writer.Write(r.y);
		writer.Write(r.width);
		writer.Write(r.height);
	}
	public override object Read(ES2Reader reader) {
		return new Rect(reader.Read<float>(), reader.Read<float>(), reader.Read<float>(), reader.Read<float>());
	}
}

public sealed class ES2_Texture2D : ES2Type {
	public ES2_Texture2D() : base(typeof(Texture2D)) { }
	public override void Write(object data, ES2Writer writer) {
		Texture2D texture = (Texture2D)data;
		writer.Write(texture.name);
		writer.Write(texture.width);
		writer.Write(texture.height);
		foreach(Color c in texture.GetPixels()) {
			writer.Write(c.r);
			writer.Write(c.g);
			writer.Write(c.b);
			writer.Write(c.a);
		}
	}
	public override object Read(ES2Reader reader) {
		string name = reader.Read<string>();
		Texture2D texture = new Texture2D(reader.Read<int>(), reader.Read<int>());
		Color[] pixels = new Color[texture.width * texture.height];
		for(int i = 0; i < pixels.Length; i++)
			pixels[i] = new Color(reader.Read<float>(), reader.Read<float>(), reader.Read<float>(), reader.Read<float>());
		texture.SetPixels(pixels);
		texture.name = name;
		return texture;
	}
}

/// <summary>
/// These types keep the base Write and Read, so saving or loading a Vector3, bool, Color or any
/// other type from here on throws NotSupportedException in this stub. The save system itself
/// serializes such types.
/// </summary>
public sealed class ES2_Vector3 : ES2Type { public ES2_Vector3() : base(typeof(Vector3)) { } }
public sealed class ES2_Vector4 : ES2Type { public ES2_Vector4() : base(typeof(Vector4)) { } }
public sealed class ES2_Quaternion : ES2Type { public ES2_Quaternion() : base(typeof(Quaternion)) { } }
public sealed class ES2_Mesh : ES2Type { public ES2_Mesh() : base(typeof(Mesh)) { } }
public sealed class ES2_Color : ES2Type { public ES2_Color() : base(typeof(Color)) { } }
public sealed class ES2_AudioClip : ES2Type { public ES2_AudioClip() : base(typeof(AudioClip)) { } }
public sealed class ES2_Color32 : ES2Type { public ES2_Color32() : base(typeof(Color32)) { } }
public sealed class ES2_Material : ES2Type { public ES2_Material() : base(typeof(Material)) { } }
public sealed class ES2_Bounds : ES2Type { public ES2_Bounds() : base(typeof(Bounds)) { } }
public sealed class ES2_Transform : ES2Type { public ES2_Transform() : base(typeof(Transform)) { } }
public sealed class ES2_BoxCollider : ES2Type { public ES2_BoxCollider() : base(typeof(BoxCollider)) { } }
public sealed class ES2_CapsuleCollider : ES2Type { public ES2_CapsuleCollider() : base(typeof(CapsuleCollider)) { } }
public sealed class ES2_SphereCollider : ES2Type { public ES2_SphereCollider() : base(typeof(SphereCollider)) { } }
public sealed class ES2_MeshCollider : ES2Type { public ES2_MeshCollider() : base(typeof(MeshCollider)) { } }
public sealed class ES2_bool : ES2Type { public ES2_bool() : base(typeof(bool)) { } }
public sealed class ES2_byte : ES2Type { public ES2_byte() : base(typeof(byte)) { } }
public sealed class ES2_char : ES2Type { public ES2_char() : base(typeof(char)) { } }
public sealed class ES2_decimal : ES2Type { public ES2_decimal() : base(typeof(decimal)) { } }
public sealed class ES2_double : ES2Type { public ES2_double() : base(typeof(double)) { } }
public sealed class ES2_long : ES2Type { public ES2_long() : base(typeof(long)) { } }
public sealed class ES2_short : ES2Type { public ES2_short() : base(typeof(short)) { } }
public sealed class ES2_uint : ES2Type { public ES2_uint() : base(typeof(uint)) { } }
public sealed class ES2_ulong : ES2Type { public ES2_ulong() : base(typeof(ulong)) { } }
public sealed class ES2_ushort : ES2Type { public ES2_ushort() : base(typeof(ushort)) { } }
public sealed class ES2_Enum : ES2Type { public ES2_Enum() : base(typeof(Enum)) { } }
public sealed class ES2_Matrix4x4 : ES2Type { public ES2_Matrix4x4() : base(typeof(Matrix4x4)) { } }
public sealed class ES2_BoneWeight : ES2Type { public ES2_BoneWeight() : base(typeof(BoneWeight)) { } }
public sealed class ES2_SkinnedMeshRenderer : ES2Type { public ES2_SkinnedMeshRenderer() : base(typeof(SkinnedMeshRenderer)) { } }
public sealed class ES2_sbyte : ES2Type { public ES2_sbyte() : base(typeof(sbyte)) { } }

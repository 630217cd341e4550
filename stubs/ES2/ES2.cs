/*
 * Replacement for the save system (outside code that can't be had), written from its callers in
 * src/: each key is a file under Application.persistentDataPath, and values go through the
 * serializers in ES2TypeManager.types, the table ES2Init builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ES2 {

	static string PathOf(string key) {
		return Path.Combine(Application.persistentDataPath, key + ".es2");
	}

	public static bool Exists(string key) {
		return File.Exists(PathOf(key));
	}

	public static void Delete(string key) {
		File.Delete(PathOf(key));
	}

	static void Save(string key, Action<ES2Writer> write) {
		// Written whole once every value has gone through, so a failed save leaves no file behind.
		using(MemoryStream memory = new MemoryStream()) {
			write(new ES2Writer(new BinaryWriter(memory)));
			File.WriteAllBytes(PathOf(key), memory.ToArray());
		}
	}

	static T Load<T>(string key, Func<ES2Reader, T> read) {
		using(BinaryReader stream = new BinaryReader(File.OpenRead(PathOf(key)))) {
			return read(new ES2Reader(stream));
		}
	}

	public static void Save<T>(T param, string identifier) {
		Save(identifier, writer => writer.Write(param));
	}

	public static void Save<T>(List<T> param, string identifier) {
		Save(identifier, writer => {
			writer.stream.Write(param.Count);
			param.ForEach(writer.Write);
		});
	}

	public static void Save<TKey, TValue>(Dictionary<TKey, TValue> param, string identifier) {
		Save(identifier, writer => {
			writer.stream.Write(param.Count);
			foreach(KeyValuePair<TKey, TValue> pair in param) {
				writer.Write(pair.Key);
				writer.Write(pair.Value);
			}
		});
	}

	public static T Load<T>(string identifier) {
		return Load(identifier, reader => reader.Read<T>());
	}

	public static List<T> LoadList<T>(string identifier) {
		return Load(identifier, reader => {
			List<T> list = new List<T>();
			for(int i = reader.stream.ReadInt32(); i > 0; i--)
				list.Add(reader.Read<T>());
			return list;
		});
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string identifier) {
		return Load(identifier, reader => {
			Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
			for(int i = reader.stream.ReadInt32(); i > 0; i--) {
				TKey key = reader.Read<TKey>();
				dictionary.Add(key, reader.Read<TValue>());
			}
			return dictionary;
		});
	}
}

public static class ES2TypeManager {

	public static Dictionary<Type, ES2Type> types;

	public static ES2Type GetES2Type(Type type) {
		ES2Type es2Type;
		if(types == null)
			throw new InvalidOperationException("ES2: the type table is empty; ES2Init must run before saving or loading.");
		if(!types.TryGetValue(type, out es2Type))
			throw new InvalidOperationException("ES2: no serializer is registered for " + type.Name + " in ES2Init.");
		return es2Type;
	}
}

public class ES2Writer {

	internal BinaryWriter stream;

	internal ES2Writer(BinaryWriter stream) {
		this.stream = stream;
	}

	public void Write<T>(T param) {
		ES2TypeManager.GetES2Type(typeof(T)).Write(param, this);
	}
}

public class ES2Reader {

	internal BinaryReader stream;

	internal ES2Reader(BinaryReader stream) {
		this.stream = stream;
	}

	public T Read<T>() {
		return (T)ES2TypeManager.GetES2Type(typeof(T)).Read(this);
	}
}

public abstract class ES2Type {

	public Type type;
	public byte key;

	protected ES2Type(Type type) {
		this.type = type;
	}

	public virtual void Write(object data, ES2Writer writer) {
		throw new NotSupportedException("ES2: saving " + type.Name + " is not supported.");
	}

	public virtual object Read(ES2Reader reader) {
		throw new NotSupportedException("ES2: loading " + type.Name + " is not supported.");
	}
}

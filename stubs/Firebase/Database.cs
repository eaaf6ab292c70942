// Small working replacement for the Firebase Realtime Database (a server): a tree of values in memory,
// started from database.json beside the program (what the practitioners' side has written). A single-value
// listener gets the snapshot of the node at its path; a missing node has a null value and no children.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Gms.Tasks;

namespace Firebase.Database
{
	public class FirebaseDatabase
	{
		public static FirebaseDatabase Instance { get; } = new FirebaseDatabase();

		internal readonly Dictionary<string, object> Root =
			(Dictionary<string, object>)Read(JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "database.json"))).RootElement);

		public DatabaseReference Reference => new DatabaseReference(new string[0]);

		static object Read(JsonElement element)
		{
			if (element.ValueKind == JsonValueKind.Object)
				return element.EnumerateObject().ToDictionary(p => p.Name, p => Read(p.Value));
			// Numbers and booleans are kept as their JSON text, while Firebase gives them as Long,
			// Double or Boolean values.
			return element.ValueKind == JsonValueKind.String ? element.GetString() : (object)element.GetRawText();
		}
	}

	public class DatabaseReference
	{
		readonly string[] path;

		internal DatabaseReference(string[] path)
		{
			this.path = path;
		}

		public DatabaseReference Child(string pathString) => new DatabaseReference(path.Concat(pathString.Split('/')).ToArray());

		public Task SetValue(object value)
		{
			var node = FirebaseDatabase.Instance.Root;
			foreach (var key in path.Take(path.Length - 1))
			{
				if (!(node.TryGetValue(key, out var child) && child is Dictionary<string, object>))
					node[key] = child = new Dictionary<string, object>();
				node = (Dictionary<string, object>)child;
			}
			if (value == null)
				node.Remove(path.Last());
			else
				node[path.Last()] = value;
			return new Task(true);
		}

		public void AddListenerForSingleValueEvent(IValueEventListener listener)
		{
			object node = FirebaseDatabase.Instance.Root;
			foreach (var key in path)
				node = node is Dictionary<string, object> children && children.TryGetValue(key, out var child) ? child : null;
			// The listener is called before this method returns, while Firebase calls it later on
			// the main thread.
			listener.OnDataChange(new DataSnapshot(node));
		}
	}

	public class DataSnapshot : Java.Lang.Object
	{
		readonly object value;

		internal DataSnapshot(object value)
		{
			this.value = value;
		}

		public object GetValue(bool useExportFormat) => value;

		public bool HasChild(string path) => value is Dictionary<string, object> children && children.ContainsKey(path);

		public DataSnapshot Child(string path) =>
			new DataSnapshot(value is Dictionary<string, object> children && children.TryGetValue(path, out var child) ? child : null);
	}

	public class DatabaseError : Java.Lang.Object
	{
	}

	public interface IValueEventListener
	{
		void OnCancelled(DatabaseError error);
		void OnDataChange(DataSnapshot snapshot);
	}
}

using System;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Base of all stored items: identity, version, timestamp and removal mark.
	/// </summary>
	[Serializable]
	public class ObjectBase<T> where T : ObjectBase<T>
	{
		[Field("CVid")]
		public Guid Id { get; set; }
		public int Version { get; set; }
		public DateTime Timestamp { get; set; }
		[Field("CVIsRemoved")]
		public bool IsRemoved { get; set; }
	}
}

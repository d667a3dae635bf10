using System;

namespace PELDEBEX.ServerCluster.Common
{
	public class Constants
	{
		/// <summary>
		/// Floor of the SQL datetime range.
		/// </summary>
		public static readonly DateTime SqlMinimumDateTime = new DateTime(1753, 1, 1);
	}

	public class Utilities
	{
		public static T ParseEnum<T>(string value, bool ignoreCase) where T : struct
		{
			return (T)Enum.Parse(typeof(T), value, ignoreCase);
		}
	}

	public enum DBIndexUpdateMethod
	{
		FullText
	}

	public enum EntityType
	{
		Task
	}

	/// <summary>
	/// A record that something links to, by id and entity type.
	/// </summary>
	[Serializable]
	public class EntityBase
	{
		public Guid Id { get; set; }
		public EntityType EntityType { get; set; }
	}

	public interface IGenericItem
	{
		Guid ItemId { get; }
		Guid CommentId { get; set; }
		DateTime ItemTimestamp { get; }
		string BinaryFileFriendlyName { get; }
		bool IsKnown { get; }
	}

	public interface IIndexItem
	{
		string UID { get; }
		DBIndexUpdateMethod IndexUpdate { get; set; }
	}
}

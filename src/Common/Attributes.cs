using System;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Names the table that stores an item class.
	/// </summary>
	public class ItemAttribute : Attribute
	{
		public string Name { get; }

		public ItemAttribute(string name)
		{
			Name = name;
		}
	}

	/// <summary>
	/// Names the column that stores a field or property.
	/// </summary>
	public class FieldAttribute : Attribute
	{
		public string Name { get; }
		public bool IsUser { get; set; }
		public bool IsTimestamp { get; set; }

		public FieldAttribute(string name)
		{
			Name = name;
		}
	}
}

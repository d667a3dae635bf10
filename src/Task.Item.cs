using System;
using System.ComponentModel;
using System.Threading;

using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Library.XML;

using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Task;

namespace PELDEBEX.ServerCluster.Task
{
	#region Basis of all Items
	/// <summary>
	/// Capsule of an articulation basis.
	/// </summary>
	[Serializable]
	[Item("TaskProperty")]
	public class TaskProperty : ObjectBase<TaskProperty>, INotifyPropertyChanged
	{
		//en	+Property Type		Property type of task, Priority, Status, Type etc.
		//en	+Name		Name of task, depends on the property values
		//en	+IconIndex		Image index of the property
		//en	+IsDefault		
		//en	+IsCompleted		Used in Status. Determines when %Complete is 100?
		[Field("CVType")]
		protected int m_type;
		[Field("CVName")]
		protected string m_name;
		[Field("CVIconIndex")]
		protected int m_iconIndex;
		[Field("CVIsDefault")]
		protected bool m_isDefault;
		[Field("CVIsCompleted")]
		protected bool m_isCompleted;

        /// <summary>
        /// Event that occurs when a property value changes. This is used by various controls
        /// to synchronize top data.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Kind of the property (Priority, Status or Type)
		/// </summary>
		public TaskPropertyType PropertyType
		{
			// Casts without a range check, so stored values other than 1, 2 or 3 come back as
			// unnamed TaskPropertyType values.
			get { return (TaskPropertyType)m_type; }
			set { m_type = (int)value; }
		}

		/// <summary>
		/// Name of the property
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set
			{
				m_name = value;
				// Raised only after the field is set, so handlers reading Name see the new value;
				// the event fires even when the value is unchanged.
				if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Name"));
			}
		}

		/// <summary>
		/// Image index of the property
		/// </summary>
		public int IconIndex
		{
			get { return m_iconIndex; }
			set
			{
				m_iconIndex = value;
				if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IconIndex"));
			}
		}

		public bool IsDefault
		{
			get { return m_isDefault; }
			set
			{
				m_isDefault = value;
				if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsDefault"));
			}
		}

		public bool IsCompleted
		{
			get { return m_isCompleted; }
			set
			{
				m_isCompleted = value;
				if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsCompleted"));
			}
		}

        /// <summary>
        /// Determines if the object is equal to another object.
        /// </summary>
        /// <param name="other">Another object of the same type.</param>
        /// <returns>TRUE if both are equal.</returns>
        public bool Equals(TaskProperty other)
        {
            // may not equal if other is uninitialized...
            if (object.ReferenceEquals(null, other))
                return false;

            // equal if both are the same reference...
            if (object.ReferenceEquals(this, other))
                return true;

            // i'll say they're equal if their id's match...
            return other.Id == Id;
        }

        /// <summary>
        /// Determines if this is equal to another object.
        /// </summary>
        /// <param name="obj">An object to compare to.</param>
        /// <returns>TRUE if both are equal.</returns>
        public override bool Equals(object obj)
        {
            // may not equal if other is uninitialized...
            if (object.ReferenceEquals(null, obj))
                return false;

            // equal if both are the same reference...
            if (object.ReferenceEquals(this, obj))
                return true;

            // may not equal if types don't match...
            if (obj.GetType() != typeof(TaskProperty))
                return false;

            // The exact type check above means a subclass instance is never equal to a
            // TaskProperty, even with the same Id.
            return Equals((TaskProperty)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>An integer value that specifies the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Hashes by Id only, matching Equals; changing Id while the object sits in a hash set
            // or dictionary key makes it unreachable.
            return Id.GetHashCode();
        }
	}
	#endregion

	#region Individual Items
	/// <summary>
	/// Capslule of an articulation.
	/// </summary>
	[Serializable]
	[Item("Task")]
	[BinaryClassType(14)]
	public class Task : ObjectBase<Task>, IGenericItem, IIndexItem, ICustomBinarySerializable
	{
		//en	OwnerId		user id that assigned the task
		[Field("CVownerId", IsUser = true)]
		protected Guid m_ownerId;
		//en	Subject		The Title of the task descriptive sentence
		[Field("CVSubject")]
		protected string m_subject;
		//en	StartDate		The commenced date of the task
		[Field("CVStartDate", IsTimestamp = true)]
		protected DateTime m_startDate;
		//en	EndDate		End Date. Required date of the task.
		[Field("CVEndDate")]
		protected DateTime m_endDate;
		//en	Status		The status to indicate the done of doing the task status is appeared depend on the percent completed date
		protected string m_status;
		//en	PercentComplete		Percentage completed task
		[Field("CVPercentComplete")]
		protected float m_percentComplete;
		//en	Priority		Tasks that need to be given greater attention and addressed first
		protected string m_priority;
		//en	Type		The types are talk on the phone E-mail Meet & Discuss Other
		protected string m_type;
		//en	Description		Textual details of the task
		[Field("CVDescription")]
		protected string m_description;
		//en	IndexUpdate		
		[Field("CVIndexUpdate")]
        private string m_indexUpdate;
		
		/// <summary>
		/// Column names in Field attributes must match the strings in Constants.Task, which storage
		/// code uses by name.
		/// </summary>
		[Field("CVPriority")]
		protected Guid m_priorityId;

        /// <summary>
        /// Changed first start date when updating
        /// </summary>
        private bool _didDateChange;

        /// <summary>
        /// Changed status, instead use update for task history
        /// </summary>
        private bool _didStatusChange;

        /// <summary>
        /// Changed percent completed, instead use update for task history
        /// </summary>
        private bool _didPercentCompleteChange;

		/// <summary>
		/// Only the ids of status, priority and type are mapped to columns; the XML snapshots have
		/// no Field attribute.
		/// </summary>
		[Field("CVStatus")]
		protected Guid m_statusId;

		[Field("CVType")]
		protected Guid m_typeId;

		/// <summary>
		/// User Id of owner of Task
		/// </summary>
		public Guid OwnerId
		{
			get { return m_ownerId; }
			set { m_ownerId = value; }
		}
		/// <summary>
		/// Subject of the task
		/// </summary>
		public string Subject
		{
			get { return m_subject; }
			set { m_subject = value; }
		}
		/// <summary>
		/// Description of the task
		/// </summary>
		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}
		/// <summary>
		/// Start date of the task
		/// </summary>
		public DateTime StartDate
		{
			// Dates at or below SqlMinimumDateTime, including DateTime.MinValue, read back as
			// SqlMinimumDateTime, so the value always fits the SQL date range.
			get { return m_startDate > Common.Constants.SqlMinimumDateTime ? m_startDate : Common.Constants.SqlMinimumDateTime; }
			// Clamps on write as well, so m_startDate never holds a value below SqlMinimumDateTime
			// through this setter.
			set { m_startDate = value > Common.Constants.SqlMinimumDateTime ? value : Common.Constants.SqlMinimumDateTime; }
		}
		/// <summary>
		/// End date of the tasks
		/// </summary>
		public DateTime EndDate
		{
			get { return m_endDate > Common.Constants.SqlMinimumDateTime ? m_endDate : Common.Constants.SqlMinimumDateTime; }
			set { m_endDate = value > Common.Constants.SqlMinimumDateTime ? value : Common.Constants.SqlMinimumDateTime; }
		}
		/// <summary>
		/// Status or Task Property
		/// </summary>
		public TaskProperty Status
		{
			// Each read deserializes a fresh copy from XML, so changing a property of the returned
			// object does not change this task; assign it back to store the change.
			get { return string.IsNullOrEmpty(m_status) ? new TaskProperty() : XmlDataClass.FromXml<TaskProperty>(m_status); }
			set
			{
				// Assigning null clears the XML snapshot but leaves m_statusId unchanged, so
				// StatusId can still point at the old status.
				m_status = value != null ? XmlDataClass.ToXml(value) : null;
				if (value != null) m_statusId = value.Id;
			}
		}
		public Guid StatusId
		{
			get { return m_statusId; }
		}
		/// <summary>
		/// Percentage completed
		/// </summary>
		public float PercentComplete
		{
			get { return m_percentComplete; }
			set { m_percentComplete = value; }
		}
		/// <summary>
		/// Priority or Task Property
		/// </summary>
		public TaskProperty Priority
		{
			get { return string.IsNullOrEmpty(m_priority) ? new TaskProperty() : XmlDataClass.FromXml<TaskProperty>(m_priority); }
			set
			{
				// Assigning null clears the XML snapshot but leaves m_priorityId unchanged.
				m_priority = value != null ? XmlDataClass.ToXml(value) : null;
				if (value != null) m_priorityId = value.Id;
			}
		}
		public Guid PriorityId
		{
			get { return m_priorityId; }
		}
		/// <summary>
		/// Task Type or Task Property
		/// </summary>
		public TaskProperty Type
		{
			get { return string.IsNullOrEmpty(m_type) ? new TaskProperty() : XmlDataClass.FromXml<TaskProperty>(m_type); }
			set
			{
				// Assigning null clears the XML snapshot but leaves m_typeId unchanged.
				m_type = value != null ? XmlDataClass.ToXml(value) : null;
				if (value != null) m_typeId = value.Id;
			}
		}
		public Guid TypeId
		{
			get { return m_typeId; }
		}

        public bool DidDateChange
        {
            get { return _didDateChange; }
            set { _didDateChange = value; }
        }

        public bool DidStatusChange
		{
            get { return _didStatusChange; }
            set { _didStatusChange = value; }
        }

        public bool DidPercentCompleteChange
        {
            get { return _didPercentCompleteChange; }
            set { _didPercentCompleteChange = value; }
        }

		public string UID
		{
			get { return Id.ToString(); }
		}

		/// <summary>
		/// Binary file name
		/// </summary>
		public string BinaryFileFriendlyName
		{
			get { return Subject; }
		}

		/// <summary>
		/// The base ItemTimestamp date for this item (per the ServerDB).
		/// This value is used to locate the binary file for the current item.
		/// </summary>
		public DateTime ItemTimestamp
		{
			// Falls back to the current UTC time when the start date sits at the SQL minimum, so
			// the binary file location for such a task depends on when it is asked.
			get { return StartDate > Common.Constants.SqlMinimumDateTime ? StartDate : DateTime.UtcNow; }
		}
		/// <summary>
		/// ID of the owning item (Thread, Task, etc...)
		/// </summary>
		public Guid ItemId
		{
			get { return Id; }
		}
		/// <summary>
		/// Comment # for threads and tasks...
		/// </summary>
		public Guid CommentId
		{
			// The setter discards the value, so CommentId is always Guid.Empty for a task.
			get { return Guid.Empty; }
			set { }
		}
		/// <summary>
		/// Indicates of a give item is suppoed to be known to the client.
		/// </summary>
		public bool IsKnown
		{
			get { return true; }
		}

		/// <summary>
		/// Index update method
		/// </summary>
		public DBIndexUpdateMethod IndexUpdate
		{
			// Throws if m_indexUpdate is null, empty or not a DBIndexUpdateMethod name; the
			// constructor sets it to FullText so a new task always parses.
			get { return (DBIndexUpdateMethod)Enum.Parse(typeof(DBIndexUpdateMethod), m_indexUpdate); }
			set { m_indexUpdate = value.ToString(); }
		}

		/// <summary>
		/// Init. data...
		/// </summary>
		public Task()
		{
            DidDateChange = false;
            DidStatusChange = false;
            DidPercentCompleteChange = false;
			// Goes through the setter, so a local time earlier than SqlMinimumDateTime would be
			// raised to that minimum.
			this.StartDate = DateTime.Now;
			this.EndDate = DateTime.Now;
			// Gives m_indexUpdate a valid name before any read of IndexUpdate, which would
			// otherwise throw on a null string.
			this.IndexUpdate = DBIndexUpdateMethod.FullText;
		}

		/// <summary>
		/// Writes data using custom binary writer...
		/// </summary>
		public void WriteDataTo(CustomBinaryWriter writer)
		{
			// write everything - dumb but effective...
			writer.Write(Id);
			// Version is written as UInt16, so any value above 65535 or below zero is truncated on
			// write and read back as a different number.
			writer.Write((UInt16)this.Version);
			writer.Write(Timestamp);

			writer.Write(IsRemoved);
			writer.Write(m_description);
			writer.Write(m_indexUpdate);
			writer.Write(m_subject);
			writer.Write(m_startDate);
			writer.Write(m_endDate);
			writer.Write(m_priorityId);
			writer.Write(m_statusId);
			writer.Write(m_ownerId);
			// Percent complete is widened to decimal for the binary form; SetDataFrom reads it
			// back as decimal and narrows to float.
			writer.Write((decimal)m_percentComplete);
			// The XML snapshots of priority, status and type are stored alongside their ids, so a
			// reloaded task keeps both forms.
			writer.Write(m_priority);
			writer.Write(m_status);
			writer.Write(m_type);
			writer.Write(m_typeId);
            // The three change flags are part of the binary form, so they survive a save and
            // reload rather than resetting to false.
            writer.Write(DidDateChange);
            writer.Write(DidStatusChange);
            writer.Write(DidPercentCompleteChange);
		}

		/// <summary>
		/// Sets data using custom binary reader...
		/// </summary>
		public void SetDataFrom(CustomBinaryReader reader)
		{
			//en order must match WriteDataTo...
			this.Id = reader.ReadGuid();
			// Order and width of every read must match WriteDataTo exactly; reading a field in a
			// different position shifts every later field.
			this.Version = reader.ReadUInt16();
			this.Timestamp = reader.ReadDateTime();

			this.IsRemoved = reader.ReadBoolean();
			this.m_description = reader.ReadString();
			this.m_indexUpdate = reader.ReadString();
			this.m_subject = reader.ReadString();
			this.m_startDate = reader.ReadDateTime();
			this.m_endDate = reader.ReadDateTime();
			this.m_priorityId = reader.ReadGuid();
			this.m_statusId = reader.ReadGuid();
			this.m_ownerId = reader.ReadGuid();
			
			// Stored as a decimal and cast back to float, which mirrors the write side, so the
			// value read back matches what was written up to float precision.
			this.m_percentComplete = (float)reader.ReadDecimal();
			this.m_priority = reader.ReadString();
			this.m_status = reader.ReadString();
			this.m_type = reader.ReadString();
			this.m_typeId = reader.ReadGuid();

            this.DidDateChange = reader.ReadBoolean();
            this.DidStatusChange = reader.ReadBoolean();
            this.DidPercentCompleteChange = reader.ReadBoolean();
		}
	}


	/// <summary>
	/// Capslule of an articulation.
	/// </summary>
	[Serializable]
	[Item("TaskAttachment")]
	public class TaskAttachment : ObjectBase<TaskAttachment>
	{
		//en	TaskId		The ID of the task which has this attachment
		[Field("CVtaskId")]
		public Guid TaskId { get; set; }

		//en	BinaryFileId		File's ID
		[Field("CVbinaryFileId")]
		public Guid BinaryFileId { get; set; }

		//en	DocumentName		File's description
		[Field("CVattachmentName")]
		public string DocumentName { get; set; }

		public string TempLoc { get; set; }

		public override string ToString()
		{
			return this.DocumentName;
		}
	}

	/// <summary>
	/// Capslule of an articulation.
	/// </summary>
	[Serializable]
	[Item("TaskAssignee")]
	public class TaskAssignee : ObjectBase<TaskAssignee>
	{
		//en	TaskId		The ID of the task which has this attachment
		[Field("CVtaskId")]
		public Guid TaskId { get; set; }

		//en	UserId		The user ID of task's asignee
		[Field("CVuserId")]
		public Guid UserId { get; set; }
	}

	[Serializable]
	[Item("TaskHistory")]
	public class TaskHistory : ObjectBase<TaskHistory>
	{
		[Field("CVtaskId")]
		protected Guid m_taskId;
		[Field("CVuserId")]
		protected Guid m_userId;
		[Field("CVmodifiedOn")]
		protected DateTime m_modifiedOn;
		[Field("CVstatus")]
		protected Guid m_status;
		[Field("CVpercentComplete")]
		protected float m_percentComplete;

		public Guid TaskId
		{
			get { return m_taskId; }
			set { m_taskId = value; }
		}

		public Guid UserId
		{
			get { return m_userId; }
			set { m_userId = value; }
		}

		public DateTime ModifiedOn
		{
			get { return m_modifiedOn; }
			set { m_modifiedOn = value; }
		}

		public Guid Status
		{
			get { return m_status; }
			set { m_status = value; }
		}

		public float PercentComplete
		{
			get { return m_percentComplete; }
			set { m_percentComplete = value; }
		}

		public TaskHistory()
		{
			this.ModifiedOn = DateTime.UtcNow;
		}

		public TaskHistory(Task task, Guid userId)
		{
			this.TaskId = task.Id;
			this.UserId = userId;
			this.ModifiedOn = DateTime.UtcNow;
			// Records the task's percent and status at the moment the entry is made; later task
			// changes do not alter this entry.
			this.PercentComplete = task.PercentComplete;
			// Status returns a new TaskProperty when no status is stored, so this does not throw
			// for a task without one.
			this.Status = task.Status.Id;
		}
	}
	#endregion
}

namespace PELDEBEX.ServerCluster.Task
{
	//en	Task Constants
	public class Constants
	{
		/// <summary>
		/// Table and column names here are used for storage, so renaming one requires the matching
		/// Field attribute and the stored schema to change with it.
		/// </summary>
		public const string TaskPropertyTable = "TaskProperty";
		public const string TaskTable = "Task";
		public const string TaskAttachmentTable = "TaskAttachment";
		public const string TaskHistoryTable = "TaskHistory";

		public class TaskProperty
		{
			public const string Type = "CVType";
			public const string Name = "CVName";
			public const string IconIndex = "CVIconIndex";
			public const string IsDefault = "CVIsDefault";
			public const string IsCompleted = "CVIsCompleted";
		}

		/// <summary>
		/// Used on Server Utils
		/// </summary>
		public class Task
		{
			public const string OwnerId = "CVownerId";
			public const string Subject = "CVSubject";
			public const string StartDate = "CVStartDate";
			public const string EndDate = "CVEndDate";
			public const string Status = "CVStatus";
			public const string PercentComplete = "CVPercentComplete";
			public const string Priority = "CVPriority";
			/// <summary>
			/// Same column name as TaskProperty.Type but on the Task table, where it holds the type
			/// id rather than the property kind.
			/// </summary>
			public const string Type = "CVType";
			public const string Description = "CVDescription";

			public const string IsRemoved = "CVIsRemoved";
			public const string IndexUpdate = "CVIndexUpdate";
		}

		public class TaskAttachment
		{
			public const string TaskId = "CVtaskId";
			public const string BinaryFileId = "CVbinaryFileId";
			public const string Name = "CVattachmentName";
		}

		public class TaskHistory
		{
			public const string TaskId = "CVtaskId";
			public const string UserId = "CVuserId";
			public const string ModifiedOn = "CVmodifiedOn";
			public const string Status = "CVstatus";
			public const string PercentComplete = "CVpercentComplete";
		}
	}

	#region Enums
	/// <summary>
	/// Values are stored as ints in CVType, so existing numbers must not be changed.
	/// </summary>
	public enum TaskPropertyType
	{
		Priority = 1,
		Status = 2,
		Type = 3
	}
	#endregion
}

/*
 * xUnit tests that pin down how the task library behaves. TaskProperty raises change events and
 * compares by id and exact type. Task keeps snapshots of its properties and lifts dates to the SQL
 * floor. Its binary form round-trips every field, and it serves as a generic item and an index
 * item. History entries copy their values when built, and the storage attributes read by
 * reflection must match the name constants. Template tests cover enum-typed members, exceptions on
 * unset types and the long template's lists. The Property, Column and Table helpers are shared by
 * the TaskTests cases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Task;
using Xunit;
using Task = PELDEBEX.ServerCluster.Task.Task;
using TaskConstants = PELDEBEX.ServerCluster.Task.Constants;

namespace PELDEBEX.ServerCluster.Task.Tests
{
	public class TaskPropertyTests
	{
		/// <summary>
		/// Exists only to show that a subclass with the same id is not equal.
		/// </summary>
		private class SubProperty : TaskProperty { }

		[Fact]
		public void RaisesPropertyChangedAfterSettingAndIsEqualById()
		{
			TaskProperty property = new TaskProperty();
			List<string> seen = new List<string>();
			// The handler reads the property's value by reflection when the event fires, so
			// "Name=Done" proves the field is assigned before the event is raised.
			property.PropertyChanged += (sender, e) =>
				seen.Add(e.PropertyName + "=" + sender.GetType().GetProperty(e.PropertyName).GetValue(sender));
			property.Name = "Done";
			property.IconIndex = 4;
			property.IsDefault = true;
			property.IsCompleted = true;
			Assert.Equal(new[] { "Name=Done", "IconIndex=4", "IsDefault=True", "IsCompleted=True" }, seen);

			// The chained assignment gives both objects the same new id.
			TaskProperty same = new TaskProperty { Id = property.Id = Guid.NewGuid() };
			// The cast picks the Equals(object) overload; the typed overload is checked against
			// null below.
			Assert.True(property.Equals((object)same));
			Assert.Equal(property.GetHashCode(), same.GetHashCode());
			Assert.False(property.Equals((object)new TaskProperty { Id = Guid.NewGuid() }));
		}

		[Fact]
		public void IsNotEqualToNullOrToASubclassWithTheSameId()
		{
			TaskProperty property = new TaskProperty { Id = Guid.NewGuid() };
			Assert.False(property.Equals((object)null));
			Assert.False(property.Equals((TaskProperty)null));
			// Same id but a different runtime type gives false, so equality checks the exact type
			// as well as the id.
			Assert.False(property.Equals((object)new SubProperty { Id = property.Id }));
		}
	}

	public class TaskTests
	{
		private static TaskProperty Property(TaskPropertyType type, string name)
		{
			return new TaskProperty { Id = Guid.NewGuid(), PropertyType = type, Name = name };
		}

		[Fact]
		public void KeepsStatusPriorityAndTypeWithTheirIds()
		{
			Task task = new Task();
			TaskProperty status = Property(TaskPropertyType.Status, "Open");
			TaskProperty priority = Property(TaskPropertyType.Priority, "High");
			TaskProperty type = Property(TaskPropertyType.Type, "Call");
			task.Status = status;
			task.Priority = priority;
			task.Type = type;
			// Tuples compare element by element, so each property's name and its stored id are
			// checked together.
			Assert.Equal(("Open", TaskPropertyType.Status, status.Id), (task.Status.Name, task.Status.PropertyType, task.StatusId));
			Assert.Equal(("High", priority.Id), (task.Priority.Name, task.PriorityId));
			Assert.Equal(("Call", type.Id), (task.Type.Name, task.TypeId));
		}

		[Fact]
		public void StatusIsASnapshotAndNullKeepsTheId()
		{
			Task task = new Task();
			TaskProperty status = Property(TaskPropertyType.Status, "Open");
			task.Status = status;
			// Neither change reaches the task: the setter keeps its own copy and the getter hands
			// out a fresh one, so edits to either side stay outside the task.
			task.Status.Name = "Changed";
			status.Name = "Changed too";
			Assert.Equal("Open", task.Status.Name);

			// Clearing the status yields an empty property with a null name and an empty id, yet
			// StatusId keeps the id set before.
			task.Status = null;
			Assert.Null(task.Status.Name);
			Assert.Equal(Guid.Empty, task.Status.Id);
			Assert.Equal(status.Id, task.StatusId);
		}

		[Fact]
		public void RaisesDatesToTheSqlFloor()
		{
			DateTime floor = new DateTime(1753, 1, 1);
			// DateTime.MinValue is raised to 1 January 1753, the SQL datetime floor, for both
			// dates.
			Task task = new Task { StartDate = DateTime.MinValue, EndDate = DateTime.MinValue };
			Assert.Equal(floor, task.StartDate);
			Assert.Equal(floor, task.EndDate);

			DateTime before = DateTime.UtcNow;
			// With no start date given, ItemTimestamp falls between the two clock readings around
			// it; once StartDate is set, it returns that date.
			Assert.InRange(((IGenericItem)task).ItemTimestamp, before, DateTime.UtcNow);
			task.StartDate = new DateTime(2020, 5, 1);
			Assert.Equal(new DateTime(2020, 5, 1), ((IGenericItem)task).ItemTimestamp);
		}

		[Fact]
		public void BinaryFormGivesBackEveryField()
		{
			// Every field gets a value other than its default, with UTC, Local and Unspecified
			// kinds mixed, so a dropped kind or a swapped field would show.
			Task task = new Task
			{
				Id = Guid.NewGuid(), Version = 7, Timestamp = new DateTime(2024, 3, 2, 1, 0, 0, DateTimeKind.Utc), IsRemoved = true,
				Subject = "Report", OwnerId = Guid.NewGuid(), PercentComplete = 62.5f,
				StartDate = new DateTime(2024, 1, 2, 8, 30, 0, DateTimeKind.Local), EndDate = new DateTime(2024, 2, 3),
				Status = Property(TaskPropertyType.Status, "Open"), Priority = Property(TaskPropertyType.Priority, "Low"),
				Type = Property(TaskPropertyType.Type, "Mail"),
				DidDateChange = true, DidStatusChange = false, DidPercentCompleteChange = true,
			};
			MemoryStream stream = new MemoryStream();
			task.WriteDataTo(new CustomBinaryWriter(stream));
			stream.Position = 0;
			// Description is filled in first to prove that reading replaces it with null rather
			// than leaving it.
			Task copy = new Task { Description = "overwritten" };
			copy.SetDataFrom(new CustomBinaryReader(stream));

			// Position equal to Length means the reader consumed exactly the bytes the writer
			// produced.
			Assert.Equal(stream.Length, stream.Position);
			Assert.Equal((task.Id, 7, task.Timestamp, DateTimeKind.Utc, true), (copy.Id, copy.Version, copy.Timestamp, copy.Timestamp.Kind, copy.IsRemoved));
			Assert.Null(copy.Description);
			Assert.Equal((DBIndexUpdateMethod.FullText, "Report", task.OwnerId, 62.5f), (copy.IndexUpdate, copy.Subject, copy.OwnerId, copy.PercentComplete));
			Assert.Equal((task.StartDate, DateTimeKind.Local, task.EndDate), (copy.StartDate, copy.StartDate.Kind, copy.EndDate));
			Assert.Equal((task.StatusId, "Open", task.PriorityId, "Low", task.TypeId, "Mail"),
				(copy.StatusId, copy.Status.Name, copy.PriorityId, copy.Priority.Name, copy.TypeId, copy.Type.Name));
			Assert.Equal((true, false, true), (copy.DidDateChange, copy.DidStatusChange, copy.DidPercentCompleteChange));
		}

		[Fact]
		public void ServesAsGenericAndIndexItem()
		{
			Task task = new Task { Id = Guid.NewGuid(), Subject = "Report" };
			IGenericItem item = task;
			IIndexItem index = task;
			// The comment id is set through the interface, yet it reads back as empty.
			item.CommentId = Guid.NewGuid();
			Assert.Equal((task.Id, Guid.Empty, "Report", true), (item.ItemId, item.CommentId, item.BinaryFileFriendlyName, item.IsKnown));
			// UID is the id's string form.
			Assert.Equal((task.Id.ToString(), DBIndexUpdateMethod.FullText), (index.UID, index.IndexUpdate));
		}

		[Fact]
		public void HistoryRecordsStatusAndPercent()
		{
			Task task = new Task { Id = Guid.NewGuid(), PercentComplete = 30, Status = Property(TaskPropertyType.Status, "Open") };
			Guid user = Guid.NewGuid();
			TaskHistory history = new TaskHistory(task, user);
			// Changing the task afterwards leaves the history at 30, so the constructor copies
			// values instead of reading the task later.
			task.PercentComplete = 90;
			Assert.Equal((task.Id, user, task.StatusId, 30f), (history.TaskId, history.UserId, history.Status, history.PercentComplete));
		}

		[Fact]
		public void AttachmentShowsItsDocumentName()
		{
			Assert.Equal("plan.pdf", new TaskAttachment { DocumentName = "plan.pdf" }.ToString());
		}

		private static string Column(Type type, string member)
		{
			// NonPublic lets the lookup find private fields such as m_type. Element 0 is the first
			// match. A member without a FieldAttribute makes .Name throw, which fails the test.
			return type.GetMember(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)[0]
				.GetCustomAttribute<FieldAttribute>().Name;
		}

		private static string Table(Type type)
		{
			return type.GetCustomAttribute<ItemAttribute>().Name;
		}

		[Fact]
		public void StorageNamesMatchConstants()
		{
			Assert.Equal(
				new[] { TaskConstants.TaskPropertyTable, TaskConstants.TaskProperty.Type, TaskConstants.TaskProperty.Name, TaskConstants.TaskProperty.IconIndex, TaskConstants.TaskProperty.IsDefault, TaskConstants.TaskProperty.IsCompleted },
				new[] { Table(typeof(TaskProperty)), Column(typeof(TaskProperty), "m_type"), Column(typeof(TaskProperty), "m_name"), Column(typeof(TaskProperty), "m_iconIndex"), Column(typeof(TaskProperty), "m_isDefault"), Column(typeof(TaskProperty), "m_isCompleted") });
			Type t = typeof(Task);
			// IsRemoved is the inherited public property from ObjectBase, whose column name must
			// equal the Task constant.
			Assert.Equal(
				new[] { TaskConstants.TaskTable, TaskConstants.Task.OwnerId, TaskConstants.Task.Subject, TaskConstants.Task.StartDate, TaskConstants.Task.EndDate, TaskConstants.Task.Status, TaskConstants.Task.PercentComplete, TaskConstants.Task.Priority, TaskConstants.Task.Type, TaskConstants.Task.Description, TaskConstants.Task.IsRemoved, TaskConstants.Task.IndexUpdate },
				new[] { Table(t), Column(t, "m_ownerId"), Column(t, "m_subject"), Column(t, "m_startDate"), Column(t, "m_endDate"), Column(t, "m_statusId"), Column(t, "m_percentComplete"), Column(t, "m_priorityId"), Column(t, "m_typeId"), Column(t, "m_description"), Column(t, "IsRemoved"), Column(t, "m_indexUpdate") });
			Type a = typeof(TaskAttachment);
			Assert.Equal(
				new[] { TaskConstants.TaskAttachmentTable, TaskConstants.TaskAttachment.TaskId, TaskConstants.TaskAttachment.BinaryFileId, TaskConstants.TaskAttachment.Name },
				new[] { Table(a), Column(a, "TaskId"), Column(a, "BinaryFileId"), Column(a, "DocumentName") });
			Type h = typeof(TaskHistory);
			Assert.Equal(
				new[] { TaskConstants.TaskHistoryTable, TaskConstants.TaskHistory.TaskId, TaskConstants.TaskHistory.UserId, TaskConstants.TaskHistory.ModifiedOn, TaskConstants.TaskHistory.Status, TaskConstants.TaskHistory.PercentComplete },
				new[] { Table(h), Column(h, "m_taskId"), Column(h, "m_userId"), Column(h, "m_modifiedOn"), Column(h, "m_status"), Column(h, "m_percentComplete") });
		}
	}

	public class TemplateTests
	{
		[Fact]
		public void KeepsDateReminderAndEntityTypes()
		{
			TaskTemplate template = new TaskTemplate { StartDateType = TaskTemplateDateType.SpecificDate, EndDateType = TaskTemplateDateType.DaysAfter };
			TaskReminderTemplate reminder = new TaskReminderTemplate { ReminderTemplateType = ReminderTemplateType.SMS };
			TaskLinkedToTemplate link = new TaskLinkedToTemplate { EntityType = EntityType.Task };
			Assert.Equal((TaskTemplateDateType.SpecificDate, TaskTemplateDateType.DaysAfter), (template.StartDateType, template.EndDateType));
			Assert.Equal(ReminderTemplateType.SMS, reminder.ReminderTemplateType);
			Assert.Equal(EntityType.Task, link.EntityType);
		}

		[Fact]
		public void NewTemplatesThrowOnUnsetTypesButReminderReadsPopup()
		{
			// Unset date and entity types throw ArgumentNullException on read, while an unset
			// reminder type reads as Popup.
			Assert.Throws<ArgumentNullException>(() => new TaskTemplate().StartDateType);
			Assert.Throws<ArgumentNullException>(() => new TaskTemplate().EndDateType);
			Assert.Throws<ArgumentNullException>(() => new TaskLinkedToTemplate().EntityType);
			Assert.Equal(ReminderTemplateType.Popup, new TaskReminderTemplate().ReminderTemplateType);
		}

		[Fact]
		public void LongTemplateListsStartEmptyAndTakeItems()
		{
			TaskTemplateLong template = new TaskTemplateLong();
			// The three lists already exist on a new long template, so items can be added with no
			// setup.
			Assert.Empty(template.Attachments);
			Assert.Empty(template.AssignedTo);
			Assert.Empty(template.LinkedTo);
			TaskAttachmentTemplate attachment = new TaskAttachmentTemplate { Name = "agenda.txt" };
			template.Attachments.Add(attachment);
			template.AssignedTo.Add(Guid.NewGuid());
			template.LinkedTo.Add(new EntityBase { Id = Guid.NewGuid(), EntityType = EntityType.Task });
			Assert.Equal("agenda.txt", template.Attachments[0].ToString());
			Assert.Single(template.AssignedTo);
			// Assert.Single returns the sole element, whose entity type is then checked.
			Assert.Equal(EntityType.Task, Assert.Single(template.LinkedTo).EntityType);
		}
	}
}

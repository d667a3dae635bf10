/*
 * Builds one task with status, priority and type properties and prints it. It then writes the task
 * to a memory stream with the custom binary writer and reads it back into a fresh Task. A history
 * entry is taken from that copy. Last, it assembles a long template with a popup reminder, one
 * assignee, one attachment and a link back to the first task.
 */
using System;
using System.IO;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Task;
using Task = PELDEBEX.ServerCluster.Task.Task;

// Drives the task library once: a task, its binary form, a history entry and a whole template.
Task task = new Task { Id = Guid.NewGuid(), Subject = "Call the supplier", PercentComplete = 40 };
task.Status = new TaskProperty { Id = Guid.NewGuid(), PropertyType = TaskPropertyType.Status, Name = "In progress" };
task.Priority = new TaskProperty { Id = Guid.NewGuid(), PropertyType = TaskPropertyType.Priority, Name = "High" };
task.Type = new TaskProperty { Id = Guid.NewGuid(), PropertyType = TaskPropertyType.Type, Name = "Phone" };
task.DidStatusChange = true;
Console.WriteLine($"Task '{task.Subject}': status {task.Status.Name} ({task.StatusId}), priority {task.Priority.Name}, type {task.Type.Name}, index {task.IndexUpdate}");

MemoryStream stream = new MemoryStream();
task.WriteDataTo(new CustomBinaryWriter(stream));
// Rewinds to the start so the reader sees the bytes just written; left at the end, the first read
// would hit the end of the stream and throw.
stream.Position = 0;
Task copy = new Task();
copy.SetDataFrom(new CustomBinaryReader(stream));
// Description was never set, so the copy reports it as null.
Console.WriteLine($"Read back from {stream.Length} bytes: '{copy.Subject}', {copy.PercentComplete}%, status {copy.Status.Name}, description null: {copy.Description == null}, status changed: {copy.DidStatusChange}");

// The history entry is built from the read-back copy, so it shows the copy's status id and the 40
// percent that came through the stream.
TaskHistory history = new TaskHistory(copy, Guid.NewGuid());
Console.WriteLine($"History: status {history.Status}, {history.PercentComplete}%");

TaskTemplateLong template = new TaskTemplateLong();
// Both date types are set because reading either one from a new template throws
// ArgumentNullException, and the print below reads StartDateType.
template.TaskTemplate = new TaskTemplate { Id = Guid.NewGuid(), Subject = "Weekly call", StartDateType = TaskTemplateDateType.DaysAfter, StartDateDaysAfter = 3, EndDateType = TaskTemplateDateType.Immediately };
// The reminder type is left unset; a new reminder template reads as Popup.
template.PopupReminder = new TaskReminderTemplate { TaskTemplateId = template.TaskTemplate.Id, TimeBeforeStart = 15 };
template.AssignedTo.Add(Guid.NewGuid());
template.Attachments.Add(new TaskAttachmentTemplate { TaskTemplateId = template.TaskTemplate.Id, Name = "agenda.txt" });
// The link reuses the first task's id, so the template points back at that task.
template.LinkedTo.Add(new EntityBase { Id = task.Id, EntityType = EntityType.Task });
Console.WriteLine($"Template '{template.TaskTemplate.Subject}': starts {template.TaskTemplate.StartDateType} {template.TaskTemplate.StartDateDaysAfter}, reminder {template.PopupReminder.ReminderTemplateType} {template.PopupReminder.TimeBeforeStart}, {template.AssignedTo.Count} assignee, attachment {template.Attachments[0]}, linked to {template.LinkedTo[0].EntityType} {template.LinkedTo[0].Id}");

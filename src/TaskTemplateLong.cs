/*
 * Bundles a task template into one serializable object with its popup and email reminders, its
 * attachments, a list of assigned Guids and its linked entities. Unlike the other classes, it has
 * no Item attribute and no ObjectBase base. The constructor fills the three lists, so callers can
 * add to a new instance directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
public class TaskTemplateLong
{
  #region Fields

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private TaskTemplate m_taskTemplate;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private TaskReminderTemplate m_popupReminder;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private TaskReminderTemplate m_emailReminder;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private IList<TaskAttachmentTemplate> m_attachments;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private IList<Guid> m_assignedTo;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private IList<EntityBase> m_linkedTo;

  #endregion Fields

  #region Constructors

  /// <summary>
  /// TaskTemplate and both reminders stay null until they are set; only the lists are created here.
  /// </summary>
  public TaskTemplateLong()
  {
    Attachments = new List<TaskAttachmentTemplate>();
    AssignedTo = new List<Guid>();
    LinkedTo = new List<EntityBase>();
  }

  #endregion Constructors

  #region Properties

  public TaskTemplate TaskTemplate { get => this.m_taskTemplate; set => this.m_taskTemplate = value; }
  public TaskReminderTemplate PopupReminder { get => this.m_popupReminder; set => this.m_popupReminder = value; }
  public TaskReminderTemplate EmailReminder { get => this.m_emailReminder; set => this.m_emailReminder = value; }
  /// <summary>
  /// These setters accept any list, including null, and replace the one created in the constructor.
  /// </summary>
  public IList<TaskAttachmentTemplate> Attachments { get => this.m_attachments; set => this.m_attachments = value; }
  public IList<Guid> AssignedTo { get => this.m_assignedTo; set => this.m_assignedTo = value; }
  public IList<EntityBase> LinkedTo { get => this.m_linkedTo; set => this.m_linkedTo = value; }
  #endregion Properties
}
}

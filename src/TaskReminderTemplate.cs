/*
 * Describes one reminder for a task template: its kind and a TimeBeforeStart integer. The kind is
 * kept as a name string in a Field-tagged private field.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
[Item("TaskReminderTemplate")]
public class TaskReminderTemplate : ObjectBase<TaskReminderTemplate>
{
  #region Fields

  [Field("CVreminderTemplateType")]
  private String m_reminderTemplateType;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_taskTemplateId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private int m_timeBeforeStart;

  #endregion Fields

  #region Constructors

  public TaskReminderTemplate()
  {
    // Assigns through the property, so the backing string becomes "Popup" and a new reminder reads
    // back as Popup rather than parsing a null string.
    ReminderTemplateType = ReminderTemplateType.Popup;
  }  

  #endregion Constructors

  #region Properties

  [Field("CVtaskTemplateId")]
  public Guid TaskTemplateId { get => this.m_taskTemplateId; set => this.m_taskTemplateId = value; }
  public ReminderTemplateType ReminderTemplateType
  {
    get
    {
      return Common.Utilities.ParseEnum<ReminderTemplateType>(this.m_reminderTemplateType, false);
    }
    set
    {
      // Stores the member name, so Email becomes "Email", which the getter parses back.
      this.m_reminderTemplateType = value.ToString();
    }
  }
  [Field("CVtimeBeforeStart")]
  public int TimeBeforeStart { get => this.m_timeBeforeStart; set => this.m_timeBeforeStart = value; }
  #endregion Properties
}
}

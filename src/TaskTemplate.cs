/*
 * Holds the default values for a task built from a template: subject, description, start and end
 * rules, percent complete, and status, priority and type ids. Each of the two dates is described
 * by three values: a TaskTemplateDateType kept as a name string in a Field-tagged private field, a
 * day count and a fixed date. The class stores all three and does not check which one applies. The
 * typed date-type properties convert to and from those strings on every access.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
[Item("TaskTemplate")]
public class TaskTemplate : ObjectBase<TaskTemplate>
{
  #region Fields

  [Field("CVstartDateType")]
  private String m_startDateType;

  [Field("CVendDateType")]
  private String m_endDateType;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private String m_subject;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private String m_description;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private int m_startDateDaysAfter;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private DateTime m_startDate;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private DateTime m_endDate;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private int m_endDateDaysAfter;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private float m_percentComplete;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_statusId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_priorityId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_typeId;

  #endregion Fields

  #region Constructors

  public TaskTemplate()
  {
  }

  #endregion Constructors

  #region Properties

  [Field("CVsubject")]
  public String Subject { get => this.m_subject; set => this.m_subject = value; }
  [Field("CVdescription")]
  public String Description { get => this.m_description; set => this.m_description = value; }
  public TaskTemplateDateType StartDateType
  {
    get
    {
      // Parses case-sensitively with Enum.Parse. Nothing sets m_startDateType on construction, so
      // reading this before it is assigned throws ArgumentNullException. A name in the wrong case,
      // such as "daysafter", throws ArgumentException.
      return (TaskTemplateDateType)Enum.Parse(typeof(TaskTemplateDateType), this.m_startDateType, false);
    }
    set
    {
      this.m_startDateType = value.ToString();
    }
  }
  [Field("CVstartDateDaysAfter")]
  public int StartDateDaysAfter { get => this.m_startDateDaysAfter; set => this.m_startDateDaysAfter = value; }
  [Field("CVstartDate")]
  public DateTime StartDate { get => this.m_startDate; set => this.m_startDate = value; }
  public TaskTemplateDateType EndDateType
  {
    get
    {
      // Works the same way as StartDateType and fails the same way if EndDateType has not been
      // set.
      return (TaskTemplateDateType)Enum.Parse(typeof(TaskTemplateDateType), this.m_endDateType, false);
    }
    set
    {
      this.m_endDateType = value.ToString();
    }
  }
  [Field("CVendDate")]
  public DateTime EndDate { get => this.m_endDate; set => this.m_endDate = value; }
  [Field("CVendDateDaysAfter")]
  public int EndDateDaysAfter { get => this.m_endDateDaysAfter; set => this.m_endDateDaysAfter = value; }
  [Field("CVpercentComplete")]
  public float PercentComplete { get => this.m_percentComplete; set => this.m_percentComplete = value; }
  /// <summary>
  /// The Field keys for these three ids drop the Id suffix that the property names carry.
  /// </summary>
  [Field("CVstatus")]
  public Guid StatusId { get => this.m_statusId; set => this.m_statusId = value; }
  [Field("CVpriority")]
  public Guid PriorityId { get => this.m_priorityId; set => this.m_priorityId = value; }
  [Field("CVtype")]
  public Guid TypeId { get => this.m_typeId; set => this.m_typeId = value; }
  #endregion Properties
}
}

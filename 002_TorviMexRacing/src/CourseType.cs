namespace TorviMex.Racing
{
    /// <summary>
    /// The shape of a course.
    /// </summary>
    public enum CourseType
    {
        Circuit,
        Sprint
    }
}

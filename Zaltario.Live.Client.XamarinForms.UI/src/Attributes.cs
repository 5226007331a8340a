using System;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// Marks a class as a presentation model; it carries no behaviour.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PresentationModelAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the presenter (screen) a presentation model belongs to, as a member of an id enum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PresenterAttribute : Attribute
    {
        public PresenterAttribute(Type idType, object id)
        {
            IdType = idType;
            Id = id;
        }

        public Type IdType { get; private set; }
        public object Id { get; private set; }
    }

    public enum PresenterId
    {
        TableInfoData
    }
}

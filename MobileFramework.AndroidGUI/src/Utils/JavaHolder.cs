namespace MobileFramework.AndroidGUI.Utils
{
    /// <summary>
    /// Wraps a .NET object so it can stand where a Java object is expected, e.g. in a view's Tag.
    /// </summary>
    public class JavaHolder<T> : Java.Lang.Object
    {
        public JavaHolder(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}

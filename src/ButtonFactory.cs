public class ButtonFactory
{
    public static AbstractButton GetPlatformSpecificButtonImplementation()
    {
#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS || UNITY_WP8 || UNITY_BLACKBERRY
        return new TouchButton();
#else
        return new ClickButton();
#endif
    }
}

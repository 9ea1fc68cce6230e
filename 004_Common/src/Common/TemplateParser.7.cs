namespace Common
{
    public partial class TemplateParser
    {
    }
}

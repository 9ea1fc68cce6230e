namespace Common
{
    public enum WPTemplateType
    {
        None,
        Header,
        Body,
        Footer,
        /// <summary>
        /// C_Group walks the structure at the highest branching level.
        /// </summary>
        C_Group,
        GroupBorder,    //обход на высоком уровне ветвления, обязателен для МЭК-01, для МЭК-07 не обязателен
    }

}

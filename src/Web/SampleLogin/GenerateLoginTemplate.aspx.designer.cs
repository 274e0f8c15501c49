/// <summary>The control of GenerateLoginTemplate.aspx that the code uses: the template editor (GenerateTemplate1.ascx).</summary>
public partial class GenerateLoginTemplate
{
    protected global::SampleLogin_GenerateTemplate1 LoginTemplate;
}

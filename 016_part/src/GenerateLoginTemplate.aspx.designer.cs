/// <summary>The control of GenerateLoginTemplate.aspx that the code uses: the template editor (019).</summary>
public partial class GenerateLoginTemplate
{
    protected global::SampleLogin_GenerateTemplate1 LoginTemplate;
}

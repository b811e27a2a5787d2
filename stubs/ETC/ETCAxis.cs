// Small working replacement of the touch controls' axis, written from its callers in src/; it is
// not the touch package's code.

public class ETCAxis
{
    public string name;
    public float axisValue;

    public ETCAxis(string name)
    {
        this.name = name;
    }
}

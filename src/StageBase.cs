/// <summary>
/// A stage base whose Update does nothing until a subclass overrides it.
/// </summary>
public class StageBase
{
  public StageBase()
  {
  }

  private void Init()
  {
  }

  public virtual void Update()
  {
  }
}

/// <summary>
/// Defines the contract for an idea component: SetData fills its ResearchData row, and
/// ResearchThing carries out the research.
/// </summary>
public interface IResearchable
{
    void SetData();
    void ResearchThing();
}

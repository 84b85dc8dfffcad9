/// <summary>
/// Numbers damage sources from 1, so the default value 0 has no name.
/// </summary>
public enum HurtTypes
{
    SKILLS = 1,
    BUFF = 2,
    DEAD = 3
};

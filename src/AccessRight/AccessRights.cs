namespace SolvoRio.AccessRight.Access
{
    //The screens only construct it; access checks are not part of this program
    public class AccessRights
    {
    }
}

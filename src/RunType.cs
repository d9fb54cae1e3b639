/// <summary>
/// Explicit values 1 to 5, so a default zero names no member.
/// </summary>
public enum RunType
{
    great = 1,
    isEasy =2 ,
    speed =3 ,
    goAway =4 ,
    takeCare =5 ,
}

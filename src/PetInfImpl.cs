/*
 * Implements PetInf, holding one CallBack_Void field that starts null.
 */
using PetSystem;

public class PetInfImpl : PetInf
{
    private CallBack_Void callback = null;
}

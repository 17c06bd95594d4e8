/*
 * Names three FSM kinds; None has value 0, the default for any unset field of this type.
 */
namespace DorreNex
{
    public enum FSMType
    {
        None,
        KC,
        KCxTP
    }
}

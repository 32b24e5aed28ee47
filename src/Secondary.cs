/*
 * A state type that inherits the sequenced ki blast state and adds nothing.
 */
using DBZUtils;

namespace Cell
{
    class Secondary : BaseSequencedKiBlastState
    {
    }
}

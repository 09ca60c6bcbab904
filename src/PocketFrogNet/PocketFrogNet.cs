using System.Windows.Forms;

namespace PocketFrogNet
{
    /// <summary>
    /// Members are implicitly numbered 0 to 4 in declaration order, so reordering them changes the
    /// values passed to the native library; ORIENTATION_UNKNOWN must stay last.
    /// </summary>
    public enum Orientation
    {
        /// Device is oriented with the phone at the bottom.
        ORIENTATION_NORMAL, 

        /// Device is oriented with the phone on the left.
        ORIENTATION_ROTATE90CCW, 

        /// Device is oriented with the phone at the top.
        ORIENTATION_ROTATE180, 
        
        /// Device is oriented with the phone on the right.
        ORIENTATION_ROTATE90CW, 

        /// Device orientation is unknown.
        ORIENTATION_UNKNOWN
    } ;

    public enum SwapEffect
    {
        /// Don't swap at all.
        SWAP_NONE, 
        
        /// Discard back buffer and don't restore.
        SWAP_DISCARD, 
        
        /// We will restore the back buffer after we swap.
        SWAP_COPY
    } ;

    
    /// <summary>
    /// Value type, so assigning it copies the window name and orientation.
    /// </summary>
    public struct m_config
    {
        public string szWindowName; // Window name
        public Orientation orientation; // Orientation.
    }
}

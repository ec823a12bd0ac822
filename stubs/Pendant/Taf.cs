// Stand-in for the pendant SDK's view framework (ABB.Robotics.Tps.Taf) and resources (ABB.Robotics.Tps.Resources).
using System.Drawing;

namespace ABB.Robotics.Tps.Taf
{
    public interface ITpsViewSetup
    {
        bool Install(object sender, object data);
        void Uninstall();
    }

    public interface ITpsViewActivation
    {
        void Activate();
        void Deactivate();
    }
}

namespace ABB.Robotics.Tps.Resources
{
    public class TpsResourceManager
    {
        // Every named image is a blank placeholder.
        public Image GetImage(string name)
        {
            Bitmap bmp = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.White);
            return bmp;
        }
    }
}

// Stand-in for the Windows Media Player ActiveX control (AxWMPLib/WMPLib): keeps URL and play state, plays no sound.
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3
    }

    public interface IWMPControls
    {
        void play();
        void stop();
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private WMPLib.WMPPlayState state = WMPLib.WMPPlayState.wmppsUndefined;
        private PlayerControls controls;

        public AxWindowsMediaPlayer()
        {
            controls = new PlayerControls(this);
        }

        //设计器从资源设置,这里只保存
        public AxHost.State OcxState { get; set; }

        public string URL { get; set; }

        public WMPLib.IWMPControls Ctlcontrols
        {
            get { return controls; }
        }

        public WMPLib.WMPPlayState playState
        {
            get { return state; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private class PlayerControls : WMPLib.IWMPControls
        {
            private AxWindowsMediaPlayer player;

            public PlayerControls(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            /// <summary>
            /// In this stub, play only marks the state as playing and loads or sounds nothing,
            /// unlike the real Windows Media Player control, which starts playing the media at URL.
            /// </summary>
            public void play()
            {
                player.state = WMPLib.WMPPlayState.wmppsPlaying;
            }

            public void stop()
            {
                player.state = WMPLib.WMPPlayState.wmppsStopped;
            }
        }
    }
}

/*
 * A panel holding a single row of eight check boxes that maps their states to and from the bits of
 * one byte: the first box stands for bit 0 (value 1) and the eighth for bit 7 (value 128).
 * getControlsData packs the Checked states into the byte, and the setControlsData overloads unpack
 * a byte back into them. The two-argument overload also enables only the first N boxes, which
 * getNumberOfEnabledOutputs then counts. setVisibleChecks hides trailing boxes and relabels all
 * eight with consecutive numbers. The boxes are created in the constructor and positioned later in
 * InitLayout, which also sizes the panel to fit them.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace UIControls
{
    [DesignerCategory("Code")]
	public class FSCCheckedBox : System.Windows.Forms.Panel
	{
        /// <summary>
        /// Each box is 38 by 20 pixels, so with eight side by side InitLayout makes the panel 304
        /// wide and 20 high.
        /// </summary>
        private const int CHECK_WIDTH = 38;
        private const int CHECK_HEIGHT = 20;
        /// <summary>
        /// Boxes one to eight map, in this order, to bits 0 to 7 of the byte in getControlsData and
        /// setControlsData.
        /// </summary>
        private System.Windows.Forms.CheckBox m_checkBox1;
        private System.Windows.Forms.CheckBox m_checkBox2;
        private System.Windows.Forms.CheckBox m_checkBox3;
        private System.Windows.Forms.CheckBox m_checkBox4;
        private System.Windows.Forms.CheckBox m_checkBox5;
        private System.Windows.Forms.CheckBox m_checkBox6;
        private System.Windows.Forms.CheckBox m_checkBox7;
        private System.Windows.Forms.CheckBox m_checkBox8;
		/// <summary>
		/// Every check box is added to this container in initClass, so that Dispose can release
		/// them through it.
		/// </summary>
		private System.ComponentModel.IContainer m_components = null;

		/// <summary>
		/// initClass must run here so the fields are set before InitLayout or any get or set method
		/// reads them, since those methods use the boxes without null checks.
		/// </summary>
		public FSCCheckedBox() {
			// Creates the check boxes
			initClass();
		}

        /// <summary>
        /// Adds a power of two for each checked box, where box n adds 2 to the power n-1. For
        /// example, boxes 1, 3 and 8 checked give 1 + 4 + 128 = 133. The eight values are distinct
        /// bits totalling at most 255, so the byte casts never overflow. Visibility and enabled
        /// state are ignored.
        /// </summary>
        public byte getControlsData()
        {
            byte resultByte = 0;

            if (m_checkBox1.Checked)
            {
                resultByte = (byte)(resultByte + 1);
            }
            if (m_checkBox2.Checked)
            {
                resultByte = (byte)(resultByte + 2);
            }
            if (m_checkBox3.Checked)
            {
                resultByte = (byte)(resultByte + 4);
            }
            if (m_checkBox4.Checked)
            {
                resultByte = (byte)(resultByte + 8);
            }
            if (m_checkBox5.Checked)
            {
                resultByte = (byte)(resultByte + 16);
            }
            if (m_checkBox6.Checked)
            {
                resultByte = (byte)(resultByte + 32);
            }
            if (m_checkBox7.Checked)
            {
                resultByte = (byte)(resultByte + 64);
            }
            if (m_checkBox8.Checked)
            {
                resultByte = (byte)(resultByte + 128);
            }

            return resultByte;
        }

        /// <summary>
        /// Counts enabled boxes among all eight in any position, so the result ranges from 0 to 8.
        /// After setControlsData(check, n) with n from 0 to 8, this returns n.
        /// </summary>
        public int getNumberOfEnabledOutputs()
        {
            int enabledOutputs = 0;

            ArrayList checks = new ArrayList();
            checks.AddRange(new CheckBox[]{
                                              m_checkBox1,
                                              m_checkBox2,
                                              m_checkBox3,
                                              m_checkBox4,
                                              m_checkBox5,
                                              m_checkBox6,
                                              m_checkBox7,
                                              m_checkBox8
                                          });
            for(int index = 0; index < checks.Count; index ++)
            {
                CheckBox check = checks[index] as CheckBox;
                if(check.Enabled)
                {
                    enabledOutputs++;
                }
            }

            return enabledOutputs;
        }

        /// <summary>
        /// Sets Checked from the bits as the one-argument overload does, then enables the boxes
        /// whose zero-based index is below enabledOutputs and disables the rest. For example,
        /// enabledOutputs 3 enables boxes 1 to 3 and disables 4 to 8, 0 disables all and 8 or more
        /// enables all. Boxes that end up disabled still get their Checked state.
        /// </summary>
        public void setControlsData(byte check, int enabledOutputs)
        {
            // A set bit checks its box and a clear bit unchecks it, so all eight boxes are
            // overwritten on each call. For example, 0x05 checks boxes 1 and 3 and unchecks the
            // others.
            if((check & 0x1) > 0)
            {
                m_checkBox1.Checked = true;
            }
            else
		    {
                m_checkBox1.Checked = false;
            }
            if((check & 0x2) > 0)
            {
                m_checkBox2.Checked = true;
            }
            else
            {
                m_checkBox2.Checked = false;
            }
            if((check & 0x4) > 0)
            {
                m_checkBox3.Checked = true;
            }
            else
            {
                m_checkBox3.Checked = false;
            }
            if((check & 0x8) > 0)
            {
                m_checkBox4.Checked = true;
            }
            else
            {
                m_checkBox4.Checked = false;
            }
            if((check & 0x10) > 0)
            {
                m_checkBox5.Checked = true;
            }
            else
            {
                m_checkBox5.Checked = false;
            }
            if((check & 0x20) > 0)
            {
                m_checkBox6.Checked = true;
            }
            else
            {
                m_checkBox6.Checked = false;
            }
            if((check & 0x40) > 0)
            {
                m_checkBox7.Checked = true;
            }
            else
            {
                m_checkBox7.Checked = false;
            }
            if((check & 0x80) > 0)
            {
                m_checkBox8.Checked = true;
            }
            else
            {
                m_checkBox8.Checked = false;
            }

            ArrayList checks = new ArrayList();
            checks.AddRange(new CheckBox[]{
                                              m_checkBox1,
                                              m_checkBox2,
                                              m_checkBox3,
                                              m_checkBox4,
                                              m_checkBox5,
                                              m_checkBox6,
                                              m_checkBox7,
                                              m_checkBox8
                                          });

            for(int index = 0;index < checks.Count;index ++)
            {
                CheckBox checkBox = checks[index] as CheckBox;
                // This is the same as index < enabledOutputs, so exactly the first enabledOutputs
                // boxes stay enabled.
                if(index <= enabledOutputs-1)
                {
                    checkBox.Enabled = true;
                }
                else
                {
                    checkBox.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Writes only the Checked states and leaves Enabled and Visible as they are. It is the
        /// inverse of getControlsData: setControlsData(b) followed by getControlsData() returns b.
        /// </summary>
        public void setControlsData(byte check)
        {
            if ((check & 0x1) > 0)
            {
                m_checkBox1.Checked = true;
            }
            else
            {
                m_checkBox1.Checked = false;
            }
            if ((check & 0x2) > 0)
            {
                m_checkBox2.Checked = true;
            }
            else
            {
                m_checkBox2.Checked = false;
            }
            if ((check & 0x4) > 0)
            {
                m_checkBox3.Checked = true;
            }
            else
            {
                m_checkBox3.Checked = false;
            }
            if ((check & 0x8) > 0)
            {
                m_checkBox4.Checked = true;
            }
            else
            {
                m_checkBox4.Checked = false;
            }
            if ((check & 0x10) > 0)
            {
                m_checkBox5.Checked = true;
            }
            else
            {
                m_checkBox5.Checked = false;
            }
            if ((check & 0x20) > 0)
            {
                m_checkBox6.Checked = true;
            }
            else
            {
                m_checkBox6.Checked = false;
            }
            if ((check & 0x40) > 0)
            {
                m_checkBox7.Checked = true;
            }
            else
            {
                m_checkBox7.Checked = false;
            }
            if ((check & 0x80) > 0)
            {
                m_checkBox8.Checked = true;
            }
            else
            {
                m_checkBox8.Checked = false;
            }
        }

        /// <summary>
        /// Labels each box with startIndex plus its zero-based index and shows only the first count
        /// boxes. For example, count 4 and startIndex 9 label the boxes 9 to 16 and show those
        /// labelled 9 to 12. Hidden boxes keep their Checked state, so getControlsData still
        /// includes their bits.
        /// </summary>
        public void setVisibleChecks(int count, int startIndex)
        {
            ArrayList checks = new ArrayList();
            checks.AddRange(new CheckBox[]{
                                              m_checkBox1,
                                              m_checkBox2,
                                              m_checkBox3,
                                              m_checkBox4,
                                              m_checkBox5,
                                              m_checkBox6,
                                              m_checkBox7,
                                              m_checkBox8
                                          });

            for (int index = 0; index < checks.Count; index++)
            {
                // Gets the check
                CheckBox check = checks[index] as CheckBox;
                // All eight are relabelled, hidden ones too, which replaces the texts "1" to "8"
                // set in initClass.
                check.Text = (startIndex + index).ToString();
                if (index < count)
                {
                    check.Visible = true;
                }
                else
                {
                    check.Visible = false;
                }

            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal does the container dispose the eight check boxes that
			// initClass added to it.
			if( disposing && (m_components != null) )
			{
				m_components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code

        /// <summary>
        /// Places the boxes left to right in one row, each starting at the previous box's Right
        /// edge and sharing its Top, then sizes the panel to fit them exactly. The order matters
        /// because each SetBounds call reads the position of the box placed just before it.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();

            // Lay out check boxes
            m_checkBox1.SetBounds(0,0,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox2.SetBounds(m_checkBox1.Right,m_checkBox1.Top,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox3.SetBounds(m_checkBox2.Right,m_checkBox2.Top,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox4.SetBounds(m_checkBox3.Right,m_checkBox3.Top,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox5.SetBounds(m_checkBox4.Right,m_checkBox4.Top,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox6.SetBounds(m_checkBox5.Right,m_checkBox5.Top,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox7.SetBounds(m_checkBox6.Right,m_checkBox6.Top,CHECK_WIDTH,CHECK_HEIGHT);
            m_checkBox8.SetBounds(m_checkBox7.Right,m_checkBox7.Top,CHECK_WIDTH,CHECK_HEIGHT);
            // With 38-pixel boxes this gives a width of 8 × 38 = 304 and a height of 20, replacing
            // any size the panel had before layout.
            this.Width = m_checkBox8.Right;
            this.Height = m_checkBox8.Bottom;
        }

		/// <summary>
		/// Creates the boxes labelled "1" to "8" with layout suspended, so adding eight children
		/// triggers no layout pass. ResumeLayout(false) then leaves their positioning to
		/// InitLayout.
		/// </summary>
		private void initClass()
		{
			this.SuspendLayout();

			this.m_components = new System.ComponentModel.Container();
			this.m_checkBox1 = new System.Windows.Forms.CheckBox();
            this.m_checkBox1.Text = "1";
			this.m_components.Add(this.m_checkBox1);

			this.m_checkBox2 = new System.Windows.Forms.CheckBox();
            this.m_checkBox2.Text = "2";
			this.m_components.Add(this.m_checkBox2);

			this.m_checkBox3 = new System.Windows.Forms.CheckBox();
            this.m_checkBox3.Text = "3";
			this.m_components.Add(this.m_checkBox3);

            this.m_checkBox4 = new System.Windows.Forms.CheckBox();
            this.m_checkBox4.Text = "4";
            this.m_components.Add(this.m_checkBox4);

            this.m_checkBox5 = new System.Windows.Forms.CheckBox();
            this.m_checkBox5.Text = "5";
            this.m_components.Add(this.m_checkBox5);

            this.m_checkBox6 = new System.Windows.Forms.CheckBox();
            this.m_checkBox6.Text = "6";
            this.m_components.Add(this.m_checkBox6);

            this.m_checkBox7 = new System.Windows.Forms.CheckBox();
            this.m_checkBox7.Text = "7";
            this.m_components.Add(this.m_checkBox7);

            this.m_checkBox8 = new System.Windows.Forms.CheckBox();
            this.m_checkBox8.Text = "8";
            this.m_components.Add(this.m_checkBox8);

            // Adding them as child controls is what shows them inside the panel; registering them
            // in the container above only ties them to disposal.
            this.Controls.AddRange(new Control[]{
                                                    m_checkBox1,
                                                    m_checkBox2,
                                                    m_checkBox3,
                                                    m_checkBox4,
                                                    m_checkBox5,
                                                    m_checkBox6,
                                                    m_checkBox7,
                                                    m_checkBox8
                                                });

			this.ResumeLayout(false);
		}
		#endregion
	}
}

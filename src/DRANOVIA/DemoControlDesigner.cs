using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DRANOVIA
{
    // Designer for a text box control.
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public class DemoControlDesigner : ControlDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
        }

        // Configure the initial settings for an instance 
        // of this custom control when it is dragged onto
        // the design surface.
        public override void InitializeNewComponent(
            System.Collections.IDictionary defaultValues)
        {
            // Let the .NET Framework finish initializing
            // the component.
            base.InitializeNewComponent(defaultValues);

            // Set both the BackColor and the ForeColor to the window color.
            System.ComponentModel.PropertyDescriptor propDescriptor;

            // Get the collection of properties for the component.
            System.ComponentModel.PropertyDescriptorCollection propColl =
                System.ComponentModel.TypeDescriptor.GetProperties(Component);
            // Find the BackColor property.
            propDescriptor = 
                propColl["BackColor"];
            // Validate the property and exit if not found.
            if (propDescriptor != null &&
                !propDescriptor.IsReadOnly &&
                propDescriptor.IsBrowsable)
            {
                // Set the value of the property.
                propDescriptor.SetValue(Component, System.Drawing.SystemColors.Window);
            }

            // Set the ForeColor property.
            propDescriptor = propColl["ForeColor"];
            // Each property is checked the same way, so a control that lacks it or exposes it
            // read-only or hidden is simply left unchanged.
            if (propDescriptor != null &&
                !propDescriptor.IsReadOnly &&
                propDescriptor.IsBrowsable)
            {
                propDescriptor.SetValue(Component, System.Drawing.SystemColors.Window);
            }

            // Remove the Text from the sample control at design time.
            propDescriptor = propColl["Text"];
            if (propDescriptor != null &&
                !propDescriptor.IsReadOnly &&
                propDescriptor.IsBrowsable)
            {
                // Clearing the text leaves only the painted cross and frame to mark the control on
                // the design surface.
                propDescriptor.SetValue(Component, "");
            }

            // Make the sample control read-only at design time.
            propDescriptor = propColl["ReadOnly"];
            if (propDescriptor != null &&
                !propDescriptor.IsReadOnly &&
                propDescriptor.IsBrowsable)
            {
                // Read-only at design time keeps the control from taking typed input while it is
                // being placed.
                propDescriptor.SetValue(Component, true);
            }
            // Remove the Border style from the sample control at design time.
            propDescriptor = propColl["BorderStyle"];
            if (propDescriptor != null &&
                !propDescriptor.IsReadOnly &&
                propDescriptor.IsBrowsable)
            {
                propDescriptor.SetValue(Component, BorderStyle.None);
            }

        }


        // Override OnPaintAdornments to draw a crossed box over the 
        // control at design time.
        protected override void OnPaintAdornments(PaintEventArgs p)
        {
            // The cast throws if this designer is attached to anything other than a TextBox.
            TextBox ctrl = (TextBox)Component;

            // Draw a red cross and a red frame over the control
            using (Pen selectionPen = new Pen(Color.Red,1.5f))
            {
                // Get the size of the client rectangle
                Rectangle r = Control.ClientRectangle;

                // Deflate the rectangle to fit in the client area.
                r.Width -= 1;
                // Shrinking by one pixel keeps the right and bottom edges inside the client area;
                // for a width of 100 the lines end at x = 99 instead of just outside.
                r.Height -= 1;
                // Two diagonals from opposite corners form the cross.
                p.Graphics.DrawLine(selectionPen, r.X, r.Y, r.Right, r.Bottom);
                p.Graphics.DrawLine(selectionPen, r.Right, r.Y, r.X, r.Bottom);
                // Draw the rectangle around the current client area.
                p.Graphics.DrawRectangle(selectionPen, r);
            }

            // The base adornments are painted after the cross, so they appear on top of it.
            base.OnPaintAdornments(p);
        }

    }
}

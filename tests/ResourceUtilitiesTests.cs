using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Xunit;

using Cysatro.Utilities;

public class ResourceUtilitiesTests
{
    /// <summary>
    /// A manager over values held in memory: Mono cannot serialize an ImageListStreamer into a
    /// resource file.
    /// </summary>
    private class HeldResources : ResourceManager
    {
        private Hashtable m_held = new Hashtable();

        public void add(string key, object value)
        {
            m_held[key] = value;
        }

        public override object GetObject(string name)
        {
            return m_held[name];
        }

        public override string GetString(string name)
        {
            return (string)m_held[name];
        }
    }

    /// <summary>
    /// A string, a bitmap, an icon and an image list's stream.
    /// </summary>
    private static ResourceManager heldResources()
    {
        HeldResources manager = new HeldResources();
        ImageList imageList = new ImageList();
        imageList.Images.Add(new Bitmap(16, 16));
        manager.add("text", "Recognition time");
        manager.add("bitmap", new Bitmap(2, 3));
        manager.add("icon", new Icon(SystemIcons.Application, 16, 16));
        manager.add("list", imageList.ImageStream);
        return manager;
    }

    [Fact]
    public void getStringOfAHeldKeyElseEmpty()
    {
        ResourceManager manager = heldResources();
        Assert.Equal("Recognition time", ResourceUtilities.getString("text", manager));
        Assert.Equal(string.Empty, ResourceUtilities.getString(string.Empty, manager));
        Assert.Equal(string.Empty, ResourceUtilities.getString("text", null));
    }

    [Fact]
    public void getObjectsOfTheRightTypeElseNull()
    {
        ResourceManager manager = heldResources();
        Assert.Equal(new Size(2, 3), ResourceUtilities.getBitmap("bitmap", manager).Size);
        Assert.Equal(new Size(2, 3), ResourceUtilities.getImage("bitmap", manager).Size);
        Assert.NotNull(ResourceUtilities.getIcon("icon", manager));
        // Under Mono a stream taken from a live list carries no images, so only the list is
        // checked.
        Assert.NotNull(ResourceUtilities.getImageList("list", manager));

        Assert.Null(ResourceUtilities.getBitmap("icon", manager));
        Assert.Null(ResourceUtilities.getImage("text", manager));
        Assert.Null(ResourceUtilities.getIcon("bitmap", manager));
        Assert.Null(ResourceUtilities.getBitmap(string.Empty, manager));
        Assert.Null(ResourceUtilities.getImageList(string.Empty, manager));
    }
}

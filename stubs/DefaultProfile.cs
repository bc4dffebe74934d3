// Stand-in for DefaultProfile of Alibaba Cloud's SDK (aliyun-net-sdk-core): nothing is signed, so the
// region and key are neither kept nor checked.
namespace Aliyun.Acs.Core.Profile
{
    public class DefaultProfile
    {
        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string accessKeySecret)
        {
            return new DefaultProfile();
        }
    }
}

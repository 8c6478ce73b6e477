// Stand-in for the ad-network placement type that SupersonicIAgent names; nothing uses it.
public class SupersonicPlacement { }

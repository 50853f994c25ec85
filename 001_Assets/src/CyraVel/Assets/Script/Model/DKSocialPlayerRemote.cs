interface DKSocialPlayerRemote {
}
